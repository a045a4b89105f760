/*
 * Presents the sharing configuration as a tree node with a fixed name, an exchange flag and two
 * children. The children are a collection of filter columns built over Resource.FilterColumns and
 * a data source node built over the configuration's DataSource. The filter column collection is
 * added first, so it comes first in Children. Its "Add Filter Column..." menu appends a new filter
 * column whose fields are all unset.
 */
using Gemini.Framework.ToolBars;
using alnevan.galnelio.configuration;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Project.App.AppConfiguration.SharingConfiguration.FilterColumn;
using alnevan.resourcebuilder.kBuilder.Project.App.DataSource;
using System;

namespace alnevan.resourcebuilder.kBuilder.Project.App.AppConfiguration.SharingConfiguration
{
    public class SharingConfigurationViewModel : ResourceViewModel<alnevan.galnelio.configuration.SharingConfiguration>
    {
        /// <summary>
        /// The name is constant and assignments are discarded. ReadOnly marks it as not editable in
        /// the inspector.
        /// </summary>
        [System.ComponentModel.ReadOnly(true)]
        public override string Name { get { return "Sharing Configuration"; } set { } }
        public override Uri IconSource { get { return ImageSourceHelper.GetResource("SharingConfiguration.png"); } }
        public override bool CanOpen { get { return false; } }

        #region Exchange Enabled

        [System.ComponentModel.DisplayName("Exchange Enabled")]
        public bool ExchangeEnabled
        {
            get { return Resource.ExchangeEnabled; }
            set
            {
                // Only a real change writes the flag and marks the resource dirty.
                if (Resource.ExchangeEnabled != value)
                {
                    Resource.ExchangeEnabled = value;
                    DirtyNotifyOfPropertyChange("ExchangeEnabled");
                }
            }
        }

        #endregion // Exchange Enabled

        #region FilterColumns Property

        /// <summary>
        /// Backing field of FilterColumns. It is separate from the base Children list, which holds
        /// this node as one entry.
        /// </summary>
        private CollectionViewModel<FilterColumnViewModel> _Children = null;
        public CollectionViewModel<FilterColumnViewModel> FilterColumns { get { return _Children; } private set { _Children = value; } }

        #endregion // FilterColumns Property

        #region DataSource Property

        private DataSourceViewModel _DataSource = null;
        public DataSourceViewModel DataSource { get { return _DataSource; } private set { _DataSource = value; } }

        #endregion // DataSource Property

        /// <summary>
        /// The filter column collection builds one FilterColumnViewModel for each FilterColumn in
        /// Resource.FilterColumns.
        /// </summary>
        public SharingConfigurationViewModel(alnevan.galnelio.configuration.SharingConfiguration sharingConfiguration) : base(sharingConfiguration)
        {
            // create the filter columns view model to track the filter columns children
            FilterColumns = new ResourceCollectionViewModel<FilterColumnViewModel, alnevan.galnelio.configuration.FilterColumn>("FilterColumn.png", Resource.FilterColumns, fc => new FilterColumnViewModel(fc)) { DisplayName = "Filter Columns" };
            FilterColumns.TreeMenuItems.Add(new TreeItemMenuViewModel() { Label = "Add Filter Column...", ExecuteAction = () => AddFilterColumn() });
            this.Children.Add(FilterColumns);

            // Create DataSource View Model
            DataSource = new DataSourceViewModel(sharingConfiguration.DataSource) { DisplayName = "Data Source" };
            this.Children.Add(DataSource);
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
        /// No prompt is shown. The new column has no field name until one is set in the inspector,
        /// and setting it then renames the node.
        /// </summary>
        private void AddFilterColumn()
        {
            FilterColumns.Children.Add(new FilterColumnViewModel(new alnevan.galnelio.configuration.FilterColumn() { }));
        }
    }
}
