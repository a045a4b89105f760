/*
 * Edits one entity attribute configuration as a tree node with property-grid editors. Each scalar
 * property writes through to the wrapped model object. It flags a change only when the value
 * actually differs. Two optional child nodes, a default value and data load settings, are kept in
 * step across the private field, `Children`, the model and the "Add" menu entries. The setters
 * keep them in step when the children are added, and `OnChildrenChanged` does so when they are
 * removed from the tree. Attribute configurations can nest recursively through
 * `AttributeConfigurations`. `AttributeNames` takes its choices from the entity definition named
 * by the nearest `EntityConfigurationViewModel` ancestor.
 */
using alnevan.galnelio.configuration;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using alnevan.resourcebuilder.kBuilder.Helpers;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Gemini.Modules.Inspector.Inspectors;
using Caliburn.Micro;
using alnevan.resourcebuilder.kBuilder.Project.App.AppConfiguration.DataViewConfiguration.DataView;
using alnevan.resourcebuilder.kBuilder.Project.App.AppConfiguration.DataViewConfiguration.DataViewDef;
using alnevan.resourcebuilder.kBuilder.Project.App.Shared;
using alnevan.resourcebuilder.kBuilder.Converters;

namespace alnevan.resourcebuilder.kBuilder.Project.App.AppConfiguration.EntityConfiguration.EntityAttributeConfiguration
{
    public class EntityAttributeConfigurationViewModel : ResourceViewModel<galnelio.configuration.EntityAttributeConfiguration>
    {
        /// <summary>
        /// Each field is either null or the same instance that sits in `Children` and in the
        /// matching `Resource` property.
        /// </summary>
        private DefaultValueViewModel _defaultValue;
        private DataLoadSettingsViewModel _dataLoadSettings;

        [Browsable(false), ReadOnly(true)]
        public override string Name { get => null; set { } }

        public override Uri IconSource => ImageSourceHelper.GetResource("EntityAttributeConfiguration.png");

        public override bool CanOpen => false;

        /// <summary>
        /// Every scalar property below works the same way: the getter reads `Resource`, and the
        /// setter writes and calls `DirtyNotifyOfPropertyChange` only when the value changes.
        /// `DataType` also decides whether the `LinkedEntityDef` and `LookupListName` editors are
        /// visible.
        /// </summary>
        [DisplayName("Data Type")]
        public galnelio.entity.EntityAttributeDataType DataType
        {
            get => Resource.DataType;

            set
            {
                if (Resource.DataType != value)
                {
                    Resource.DataType = value;
                    DirtyNotifyOfPropertyChange(nameof(DataType));
                }
            }
        }

        /// <summary>
        /// The `Browsable(false)` properties are left out of the default grid and get custom
        /// editors in `CreateInspectableObjectBuilder` instead.
        /// </summary>
        [Browsable(false)]
        public string Description
        {
            get => Resource.Description;

            set
            {
                if (Resource.Description != value)
                {
                    Resource.Description = value;
                    DirtyNotifyOfPropertyChange(nameof(Description));
                }
            }
        }

        [Browsable(false), DisplayName("Entity Definition Attribute Name")]
        public string EntityDefAttributeName
        {
            get => Resource.EntityDefAttributeName;

            set
            {
                if (Resource.EntityDefAttributeName != value)
                {
                    Resource.EntityDefAttributeName = value;
                    DirtyNotifyOfPropertyChange(nameof(EntityDefAttributeName));
                }
            }
        }

        [DisplayName("Is Configurable")]
        public bool IsConfigurable
        {
            get => Resource.IsConfigurable;

            set
            {
                if (Resource.IsConfigurable != value)
                {
                    Resource.IsConfigurable = value;
                    DirtyNotifyOfPropertyChange(nameof(IsConfigurable));
                }
            }
        }

        [DisplayName("Is Default Setting")]
        public bool IsDefaultSetting
        {
            get => Resource.IsDefaultSetting;

            set
            {
                if (Resource.IsDefaultSetting != value)
                {
                    Resource.IsDefaultSetting = value;
                    DirtyNotifyOfPropertyChange(nameof(IsDefaultSetting));
                }
            }
        }

        [DisplayName("Is Required")]
        public bool IsRequired
        {
            get => Resource.IsRequired;

            set
            {
                if (Resource.IsRequired != value)
                {
                    Resource.IsRequired = value;
                    DirtyNotifyOfPropertyChange(nameof(IsRequired));
                }
            }
        }

        [DisplayName("Is Multiple Line In Config")]
        public bool IsMultiLineInConfig
        {
            get => Resource.IsMultiLineInConfig;

            set
            {
                if (Resource.IsMultiLineInConfig != value)
                {
                    Resource.IsMultiLineInConfig = value;
                    DirtyNotifyOfPropertyChange(nameof(IsMultiLineInConfig));
                }
            }
        }

        [DisplayName("Is Unique In Hierarchy")]
        public bool IsUniqueInHierarchy
        {
            get => Resource.IsUniqueInHierarchy;

            set
            {
                if (Resource.IsUniqueInHierarchy != value)
                {
                    Resource.IsUniqueInHierarchy = value;
                    DirtyNotifyOfPropertyChange(nameof(IsUniqueInHierarchy));
                }
            }
        }

        [DisplayName("Is XML Value")]
        public bool IsXMLValue
        {
            get => Resource.IsXMLValue;

            set
            {
                if (Resource.IsXMLValue != value)
                {
                    Resource.IsXMLValue = value;
                    DirtyNotifyOfPropertyChange(nameof(IsXMLValue));
                }
            }
        }

        [Browsable(false), DisplayName("Linked Entity Definition")]
        public string LinkedEntityDef
        {
            // The property is exposed as `LinkedEntityDef` but stored in the model's
            // `LinkedEntityDefName`.
            get => Resource.LinkedEntityDefName;

            set
            {
                if (Resource.LinkedEntityDefName != value)
                {
                    Resource.LinkedEntityDefName = value;
                    DirtyNotifyOfPropertyChange(nameof(LinkedEntityDef));
                }
            }
        }

        [Browsable(false), DisplayName("Lookup List Name")]
        public string LookupListName
        {
            get => Resource.LookupListName;

            set
            {
                if (Resource.LookupListName != value)
                {
                    Resource.LookupListName = value;
                    DirtyNotifyOfPropertyChange(nameof(LookupListName));
                }
            }
        }

        [DisplayName("Max Length")]
        public long? MaxLength
        {
            get => Resource.MaxLength;

            set
            {
                // The comparison is lifted over nullables: null against 5 counts as a change, null
                // against null does not.
                if (Resource.MaxLength != value)
                {
                    Resource.MaxLength = value;
                    DirtyNotifyOfPropertyChange(nameof(MaxLength));
                }
            }
        }

        [Browsable(false)]
        public string Label
        {
            get => Resource.Label;

            set
            {
                if (Resource.Label != value)
                {
                    Resource.Label = value;
                    DirtyNotifyOfPropertyChange(nameof(Label));
                }
            }
        }

        public DefaultValueViewModel DefaultValue
        {
            get => _defaultValue;

            set
            {
                // This is a reference comparison, so assigning the instance that is already held
                // does nothing.
                if (_defaultValue != value)
                {
                    if (_defaultValue != null)
                    {
                        Children.Remove(_defaultValue);
                    }

                    if (value != null)
                    {
                        Children.Add(value);
                        Sort();

                        // only set IsSelected when item added from user action
                        if (!Shell.ApplicationService.IsAppOpening)
                        {
                            value.TreeIsSelected = true;
                        }
                    }

                    // The field is updated only after `Children` has been changed, so the old
                    // value is still visible while it is being removed.
                    _defaultValue = value;

                    // Assigning null also clears the model's default value, so the tree and the
                    // model stay in step.
                    Resource.DefaultValue = value?.Resource;

                    DirtyNotifyOfPropertyChange(nameof(DefaultValue));

                    // `First` throws if no menu item is named "DefaultValue", which is why the
                    // constructor adds the menu entries before it assigns this property. `m?.Name`
                    // skips the null entry in the menu.
                    TreeMenuItems.First(m => m?.Name == "DefaultValue").RequeryCanExecute();
                }
            }
        }

        public DataLoadSettingsViewModel DataLoadSettings
        {
            get => _dataLoadSettings;

            set
            {
                if (_dataLoadSettings != value)
                {
                    if (_dataLoadSettings != null)
                    {
                        Children.Remove(_dataLoadSettings);
                    }

                    if (value != null)
                    {
                        Children.Add(value);
                        Sort();

                        // only set IsSelected when item added from user action
                        if (!Shell.ApplicationService.IsAppOpening)
                        {
                            value.TreeIsSelected = true;
                        }
                    }

                    _dataLoadSettings = value;

                    // This mirrors the `DefaultValue` setter: the model's settings follow the view
                    // model, and the Add entry's can-execute state is requeried.
                    Resource.DataLoadSettings = value?.Resource;

                    DirtyNotifyOfPropertyChange(nameof(DataLoadSettings));

                    TreeMenuItems.First(m => m?.Name == "DataLoadSettings").RequeryCanExecute();
                }
            }
        }

        public CollectionViewModel<EntityAttributeConfigurationViewModel> AttributeConfigurations { get; private set; }

        /// <summary>
        /// Returns an empty sequence when there is no `EntityConfigurationViewModel` ancestor or
        /// its `EntityDefName` is empty. Otherwise it gathers the attribute names of every matching
        /// entity definition, removes duplicates and sorts them. For example, definitions with {Id,
        /// Name} and {Name, Code} give Code, Id, Name.
        /// </summary>
        public IEnumerable<string> AttributeNames
        {
            get
            {
                var entityConfiguration = GetAncestorViewModel<EntityConfigurationViewModel>();

                if (string.IsNullOrEmpty(entityConfiguration?.EntityDefName))
                {
                    return Enumerable.Empty<string>();
                }

                return Shell.ApplicationService.GetEntityDefs(App.Resource, entityConfiguration.EntityDefName)
                    .SelectMany(s => s.Resource.Attributes)
                    .Select(a => a.Name)
                    .Distinct()
                    .OrderBy(s => s);
            }
        }

        public EntityAttributeConfigurationViewModel(galnelio.configuration.EntityAttributeConfiguration entityAttributeConfiguration)
            : base(entityAttributeConfiguration)
        {
            // The "DefaultValue" and "DataLoadSettings" names are the keys the two setters use to
            // requery these entries. Each entry is enabled only while its child is absent.
            TreeMenuItems.Add(new TreeItemMenuViewModel()
            {
                Name = "DefaultValue",
                Label = "Add Default Value",
                CanExecuteAction = () => DefaultValue == null,
                ExecuteAction = AddDefaultValue
            });

            TreeMenuItems.Add(new TreeItemMenuViewModel()
            {
                Name = "DataLoadSettings",
                Label = "Add Data Load Settings",
                CanExecuteAction = () => DataLoadSettings == null,
                ExecuteAction = AddDataLoadSettings
            });

            TreeMenuItems.Add(null);

            TreeMenuItems.Add(new TreeItemMenuViewModel()
            {
                Name = "Remove",
                Label = "Remove",
                CanExecuteAction = () => ParentViewModel.CanRemoveChild(this),
                ExecuteAction = () => ParentViewModel.Children.Remove(this)
            });

            // Nested attribute configurations use this same class, so the tree can be any depth.
            AttributeConfigurations = new ResourceCollectionViewModel<EntityAttributeConfigurationViewModel, galnelio.configuration.EntityAttributeConfiguration>(
                "EntityAttributeConfiguration.png",
                Resource.Attributes,
                d => new EntityAttributeConfigurationViewModel(d))
            {
                DisplayName = "Attribute Configurations",
            };

            AttributeConfigurations.TreeMenuItems.Add(new TreeItemMenuViewModel()
            {
                Label = "Add Attribute Configuration...",
                ExecuteAction = AddAttributeConfiguration
            });

            Children.Add(AttributeConfigurations);

            // Existing model children are restored through the setters, after the menu items
            // exist, because each setter looks up its menu entry. The setter writes the same model
            // object back to `Resource`.
            if (Resource.DataLoadSettings != null)
            {
                DataLoadSettings = new DataLoadSettingsViewModel(Resource.DataLoadSettings)
                {
                    DisplayName = "Data Load Settings",
                };
            }

            if (Resource.DefaultValue != null)
            {
                // The view model type is chosen from the name of the stored default's own data
                // type, and the existing model object is passed in to be wrapped.
                var defaultValue = DefaultValueViewModel.OnNewDefaultValue(Resource.DefaultValue.DataType.ToString(), Resource.DefaultValue);
                defaultValue.DisplayName = "Default Value";
                DefaultValue = defaultValue;
            }
        }

        protected override void OnInitializeViewModel()
        {
            base.OnInitializeViewModel();
        }

        protected override void OnUninitializeViewModel()
        {
            base.OnUninitializeViewModel();
        }

        /// <summary>
        /// When the user removes the default-value or data-load-settings node from the tree, the
        /// matching property is reset to null. This clears the model field and enables the Add menu
        /// entry again. Only `Remove` actions are handled here.
        /// </summary>
        protected override void OnChildrenChanged(System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Remove)
            {
                foreach (var old in e.OldItems)
                {
                    if (old == DataLoadSettings)
                    {
                        DataLoadSettings = null;
                    }
                    else if (old == DefaultValue)
                    {
                        DefaultValue = null;
                    }
                }
            }

            base.OnChildrenChanged(e);
        }

        protected override Gemini.Modules.Inspector.InspectableObjectBuilder CreateInspectableObjectBuilder()
        {
            // `Description` and `Label` use label pickers backed by `App.LabelList`, and a newly
            // added label is assigned straight to the property. `EntityDefAttributeName` offers
            // `AttributeNames` plus an empty choice. The linked entity editor shows only for
            // `Entity` data types and the lookup list editor only for `Lookup` data types. Both
            // are re-evaluated when `DataType` changes.
            return base.CreateInspectableObjectBuilder()
                .WithCollapsibleGroup(GeneralCategory, g => g
                    .WithEditor(this, a => a.Description,
                        new LabelEditorViewModel<IEnumerable<string>>(App, App,
                            () => App.LabelList,
                            () => App.AddLabel(l => Description = l),
                            new CultureLabelConverter()))
                    .WithEditor(this, a => a.EntityDefAttributeName,
                        new ComboBoxEditorViewModel<string, IEnumerable<string>>(this, () => AttributeNames)
                            .IncludeEmpty())
                    .WithEditor(this, a => a.Label,
                        new LabelEditorViewModel<IEnumerable<string>>(App, App,
                            () => App.LabelList,
                            () => App.AddLabel(l => Label = l),
                            new CultureLabelConverter()))
                    .WithEditor(this, a => a.LinkedEntityDef,
                        new ComboBoxEditorViewModel<string, IEnumerable<string>>(App, () => App.EntityDefList)
                            .WithVisibilityConditional(() => DataType == galnelio.entity.EntityAttributeDataType.Entity, this, a => a.DataType))
                    .WithEditor(this, a => a.LookupListName,
                        new ComboBoxEditorViewModel<string, IEnumerable<string>>(App, () => App.LookupListList)
                            .WithVisibilityConditional(() => DataType == galnelio.entity.EntityAttributeDataType.Lookup, this, a => a.DataType)));
        }

        private void AddAttributeConfiguration()
        {
            // Appends a new, empty configuration at once, without asking for a name.
            AttributeConfigurations.Children.Add(new EntityAttributeConfigurationViewModel(new galnelio.configuration.EntityAttributeConfiguration()));
        }

        private void AddDataLoadSettings()
        {
            // Assigning through the setter attaches the new settings to `Children`, to the model
            // and to the menu state in one step.
            DataLoadSettings = new DataLoadSettingsViewModel(new galnelio.configuration.DataLoadSettings())
            {
                DisplayName = "Data Load Settings",
            };
        }

        private void AddDefaultValue()
        {
            // A yes answer creates a default that comes from a configuration entity. A no answer
            // creates a default chosen by the current `DataType` name, with no existing model
            // object.
            var defaultValue = Shell.ShowQuestion("Default Value", "Will the default come from a configuration Entity?")
                    ? new DefaultConfigEntityViewModel(new galnelio.entity.data.defaultvalue.DefaultConfigEntity())
                    : DefaultValueViewModel.OnNewDefaultValue(DataType.ToString(), null);

            defaultValue.DisplayName = "Default Value";

            DefaultValue = defaultValue;
        }
    }
}
