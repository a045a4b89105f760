/*
 * Wraps a DataLoadSettings object as a tree node with an inspector page for editing it. Each
 * property setter writes straight to the wrapped Resource. It calls DirtyNotifyOfPropertyChange
 * only when the new value differs, so assigning the same value leaves the node clean.
 * OnInitializeViewModel adds a Remove menu entry that hands the decision and the removal to the
 * parent node. CreateInspectableObjectBuilder adds a data source combo box on top of the base
 * inspector page.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Inspectors;

namespace alnevan.resourcebuilder.kBuilder.Project.App.AppConfiguration.EntityConfiguration.EntityAttributeConfiguration
{
    public class DataLoadSettingsViewModel : ResourceViewModel<alnevan.galnelio.configuration.DataLoadSettings>
    {

        /// <summary>
        /// The node has no name of its own: the getter yields null, assignments are discarded, and
        /// the attributes keep the property out of the property grid.
        /// </summary>
        [Browsable(false)]
        [ReadOnly(true)]
        public override string Name
        {
            get => null;
            set
            {
            }
        }

        public override Uri IconSource => ImageSourceHelper.GetResource("DataLoadSettings.png");

        public override bool CanOpen => false;

        /// <summary>
        /// This property is hidden from the attribute-driven property listing. It is edited instead
        /// through the combo box that CreateInspectableObjectBuilder adds.
        /// </summary>
        [Browsable(false)]
        [DisplayName("Data Source")]
        public string DataSource
        {
            get => Resource.DataSource;
            set
            {
                if (Resource.DataSource != value)
                {
                    Resource.DataSource = value;
                    DirtyNotifyOfPropertyChange(nameof(DataSource));
                }
            }
        }

        [DisplayName("Display Attribute")]
        public string DisplayAttribute
        {
            get => Resource.DisplayAttribute;
            set
            {
                if (Resource.DisplayAttribute != value)
                {
                    Resource.DisplayAttribute = value;
                    DirtyNotifyOfPropertyChange(nameof(DisplayAttribute));
                }
            }
        }

        [DisplayName("Filter Parameter")]
        public string FilterParameter
        {
            get => Resource.FilterParameter;
            set
            {
                if (Resource.FilterParameter != value)
                {
                    Resource.FilterParameter = value;
                    DirtyNotifyOfPropertyChange(nameof(FilterParameter));
                }
            }
        }

        [DisplayName("One To Many")]
        public bool OneToMany
        {
            get => Resource.OneToMany;
            set
            {
                if (Resource.OneToMany != value)
                {
                    Resource.OneToMany = value;
                    DirtyNotifyOfPropertyChange(nameof(OneToMany));
                }
            }
        }

        public DataLoadSettingsViewModel(alnevan.galnelio.configuration.DataLoadSettings dataLoadSettings) : base(dataLoadSettings)
        {
        }

        protected override void OnInitializeViewModel()
        {
            // ParentViewModel is read when the menu entry runs rather than now, so Remove only
            // works once the node has a parent. The parent decides through CanRemoveChild whether
            // this node may be removed.
            TreeMenuItems.Add(new TreeItemMenuViewModel
            {
                Name = "Remove",
                Label = "Remove",
                CanExecuteAction = () => ParentViewModel.CanRemoveChild(this),
                ExecuteAction = () => ParentViewModel.Children.Remove(this)
            });
            // The base initialisation runs after the Remove entry has been added, so TreeMenuItems
            // already holds it by then.
            base.OnInitializeViewModel();
        }

        protected override void OnUninitializeViewModel()
        {
            base.OnUninitializeViewModel();
        }

        protected override Gemini.Modules.Inspector.InspectableObjectBuilder CreateInspectableObjectBuilder()
        {
            // The choices come from App.LegacyDataSourceList, which is passed as a delegate rather
            // than evaluated here. IncludeEmpty adds a blank choice so the data source can be
            // cleared.
            return base.CreateInspectableObjectBuilder()
                .WithCollapsibleGroup(GeneralCategory, g => g
                    .WithEditor(this, x => x.DataSource, new ComboBoxEditorViewModel<string, IEnumerable<string>>(App, () => App.LegacyDataSourceList).IncludeEmpty()
                )
            );
        }
    }
}
