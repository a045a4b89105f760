/*
 * Wraps a lookup list resource as a node in the project tree and in the property inspector. Each
 * property reads from and writes to the underlying resource, and a write only happens, and raises
 * the dirty notification, when the value actually changes. The constructor builds two child
 * collection nodes over the resource's own attribute group and value lists, each with an add
 * command in its tree menu, and gives the list itself a Remove command that defers to its parent
 * node. Cloning wraps a copy of the resource in a new, separate view model.
 */
using System;
using System.Collections.Generic;
using Gemini.Modules.Inspector;
using Gemini.Modules.Inspector.Inspectors;
using alnevan.galnelio.appresource;
using alnevan.galnelio.entity.data.lookup;
using alnevan.resourcebuilder.kBuilder.Converters;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using alnevan.resourcebuilder.kBuilder.Project.App.AttributeGroup;
using alnevan.resourcebuilder.kBuilder.Project.App.LookupList.LookupListValue;

namespace alnevan.resourcebuilder.kBuilder.Project.App.LookupList
{
    public class LookupListViewModel : ResourceViewModel<galnelio.entity.data.lookup.LookupList>, ICloneableViewModel
    {
        #region Properties

        /// <summary>
        /// An unchanged value returns at once. Otherwise the name is checked by the application
        /// service, and an invalid one throws before anything is written, so the resource name,
        /// DisplayName and dirty state stay as they were. DisplayName is updated along with the
        /// resource so the tree shows the new name.
        /// </summary>
        public override string Name
        {
            get { return Resource.Name; }
            set
            {
                if (Resource.Name != value)
                {
                    if (!Shell.ApplicationService.IsValidName(value))
                        throw new Exception("Invalid Name");

                    Resource.Name = value;
                    DisplayName = value;
                    DirtyNotifyOfPropertyChange();
                }
            }
        }

        public override Uri IconSource
        {
            get { return ImageSourceHelper.GetResource("LookupList.png"); }
        }

        public override bool CanOpen
        {
            get { return false; }
        }

        /// <summary>
        /// Hidden from the automatic property listing; the inspector shows it instead through the
        /// label editor that CreateInspectableObjectBuilder adds.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public string Label
        {
            get { return Resource.Label; }
            set
            {
                if (Resource.Label != value)
                {
                    Resource.Label = value;
                    DirtyNotifyOfPropertyChange();
                }
            }
        }

        /// <summary>
        /// Hidden the same way as Label and edited through its own label editor in the General
        /// group.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public string Description
        {
            get { return Resource.Description; }
            set
            {
                if (Resource.Description != value)
                {
                    Resource.Description = value;
                    DirtyNotifyOfPropertyChange();
                }
            }
        }

        [System.ComponentModel.DisplayName("Configuration Disabled"), System.ComponentModel.Description("Defines whether the lookup list should be allowed in the configuration.")]
        public bool ConfigurationDisabled
        {
            get { return Resource.ConfigurationDisabled; }
            set
            {
                if (Resource.ConfigurationDisabled != value)
                {
                    Resource.ConfigurationDisabled = value;
                    DirtyNotifyOfPropertyChange();
                }
            }
        }

        /// <summary>
        /// Hidden from the automatic listing; it is edited through the enum editor added in
        /// CreateInspectableObjectBuilder, which is visible only while App.Extends is non-empty.
        /// </summary>
        [System.ComponentModel.Browsable(false), System.ComponentModel.DisplayName("Extension Mode"), System.ComponentModel.Description("Defines whether the lookup list should merge or override the base application's lookup list.")]
        public ExtensionMode ExtensionMode
        {
            get { return Resource.ExtensionMode; }
            set
            {
                if (Resource.ExtensionMode != value)
                {
                    Resource.ExtensionMode = value;
                    DirtyNotifyOfPropertyChange();
                }
            }
        }

        /// <summary>
        /// The setter accepts any int, including zero or negative values; it applies no range
        /// check.
        /// </summary>
        [System.ComponentModel.DisplayName("Child Levels"), System.ComponentModel.Description("The number of levels of child values each value can have.")]
        public int ChildLevels
        {
            get { return Resource.ChildLevels; }
            set
            {
                if (Resource.ChildLevels != value)
                {
                    Resource.ChildLevels = value;
                    DirtyNotifyOfPropertyChange();
                }
            }
        }

        /// <summary>
        /// Both collections are assigned once in the constructor and are also added to Children, so
        /// they show up as child nodes in the tree.
        /// </summary>
        public CollectionViewModel<AttributeGroupReferenceViewModel> AttributeGroups { get; private set; }

        public CollectionViewModel<LookupListValueViewModel> Values { get; private set; }

        #endregion

        #region Constructors

        public LookupListViewModel(galnelio.entity.data.lookup.LookupList lookupList) : base(lookupList)
        {
            // Built over Resource.AttributeGroups with a factory that wraps each AttributeGroup in
            // a reference view model.
            AttributeGroups = new ResourceCollectionViewModel<AttributeGroupReferenceViewModel, galnelio.attributegroup.AttributeGroup>("AttributeGroup.png", Resource.AttributeGroups, a => new AttributeGroupReferenceViewModel(a)) { DisplayName = "Attribute Groups" };
            AttributeGroups.TreeMenuItems.Add(new TreeItemMenuViewModel { Label = "Add Attribute Group...", ExecuteAction = AddAttributeGroup });
            Children.Add(AttributeGroups);

            // Values set IsSortedCollection to false, whereas attribute groups leave it at its
            // default.
            Values = new ResourceCollectionViewModel<LookupListValueViewModel, galnelio.entity.data.lookup.LookupListValue>("LookupList.png", Resource.Values, v => new LookupListValueViewModel(v)) { DisplayName = "Values", IsSortedCollection = false };
            Values.TreeMenuItems.Add(new TreeItemMenuViewModel {Label = "Add Value...", ExecuteAction = AddValue});
            Children.Add(Values);

            // Both lambdas read ParentViewModel only when the command is queried or run, so the
            // parent does not have to be set while the constructor runs.
            TreeMenuItems.Add(new TreeItemMenuViewModel { Name = "Remove", Label = "Remove", CanExecuteAction = () => ParentViewModel.CanRemoveChild(this), ExecuteAction = () => ParentViewModel.Children.Remove(this) });
        }

        #endregion

        #region Methods

        /// <summary>
        /// Both lifecycle overrides only call the base implementation.
        /// </summary>
        protected override void OnInitializeViewModel()
        {
            base.OnInitializeViewModel();
        }

        protected override void OnUninitializeViewModel()
        {
            base.OnUninitializeViewModel();
        }

        /// <summary>
        /// Adds a reference to a new, empty AttributeGroup without asking for a name, unlike the
        /// media add commands.
        /// </summary>
        private void AddAttributeGroup()
        {
            AttributeGroups.Children.Add(new AttributeGroupReferenceViewModel(new galnelio.attributegroup.AttributeGroup()));
        }

        private void AddValue()
        {
            Values.Children.Add(new LookupListValueViewModel(new galnelio.entity.data.lookup.LookupListValue()));
        }

        protected override InspectableObjectBuilder CreateInspectableObjectBuilder()
        {
            var builder = base.CreateInspectableObjectBuilder();

            // Each label editor lists App.LabelList. Its add action calls App.AddLabel with a
            // callback that assigns the new label through the Label or Description setter, so the
            // dirty notification still fires. IncludeEmpty is applied to both editors.
            builder.WithCollapsibleGroup(GeneralCategory, g => g.WithEditor(this, a => a.Label, new LabelEditorViewModel<IEnumerable<string>>(App, App, () => App.LabelList, () => App.AddLabel(l => Label = l, true), new CultureLabelConverter()).IncludeEmpty())
                                                                .WithEditor(this, a => a.Description, new LabelEditorViewModel<IEnumerable<string>>(App, App, () => App.LabelList, () => App.AddLabel(l => Description = l, true), new CultureLabelConverter()).IncludeEmpty())
                                                                .WithEditor(this, a => a.ExtensionMode, new alnevan.resourcebuilder.kBuilder.Inspectors.EnumEditorViewModel<ExtensionMode>().WithVisibilityConditional(() => !string.IsNullOrEmpty(App.Extends))));

            return builder;
        }

        /// <summary>
        /// The parent argument is not used. The resource is copied through the LookupList
        /// constructor with false as its second argument.
        /// </summary>
        ViewModel ICloneableViewModel.Clone(ViewModel parent)
        {
            return new LookupListViewModel(new galnelio.entity.data.lookup.LookupList(Resource, false));
        }

        #endregion
    }
}
