/*
 * Builds the tree node for a data view configuration, with two child collection nodes: data view
 * definitions and data views. The constructor wraps the model's `DataViewsDef` and `DataViews`
 * lists in collection view models. Each collection is given a context menu entry that asks the
 * user for a name and, if one is given, appends a new item. The node's name is fixed, and the node
 * cannot be opened.
 */
using alnevan.galnelio.dataview;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Project.App.AppConfiguration.DataViewConfiguration.DataView;
using alnevan.resourcebuilder.kBuilder.Project.App.AppConfiguration.DataViewConfiguration.DataViewDef;
using System;
using System.ComponentModel;

namespace alnevan.resourcebuilder.kBuilder.Project.App.AppConfiguration.DataViewConfiguration
{
    public class DataViewConfigurationViewModel : ResourceViewModel<galnelio.dataview.DataViewConfiguration>
    {
        /// <summary>
        /// The name is a constant display caption, so the setter drops every assignment and the
        /// grid shows the value as read-only.
        /// </summary>
        [ReadOnly(true)]
        public override string Name { get => "Data View Configuration"; set { } }

        public override Uri IconSource => ImageSourceHelper.GetResource("DataViewConfiguration.png");

        public override bool CanOpen => false;

        /// <summary>
        /// Set only in the constructor, and added to `Children` there, so both collections exist
        /// for the whole life of the node.
        /// </summary>
        public CollectionViewModel<DataViewDefViewModel> DataViewDefs { get; private set; }
        public CollectionViewModel<DataViewViewModel> DataViews { get; private set; }

        public DataViewConfigurationViewModel(galnelio.dataview.DataViewConfiguration dataViewConfiguration) : base(dataViewConfiguration)
        {
            // The factory lambda turns each model `DataViewDef` in `Resource.DataViewsDef` into a
            // `DataViewDefViewModel`.
            DataViewDefs = new ResourceCollectionViewModel<DataViewDefViewModel, galnelio.dataview.DataViewDef>(
                "DataViewDef.png",
                Resource.DataViewsDef,
                (d) => (new DataViewDefViewModel(d)))
            {
                DisplayName = "Data View Definitions",
            };

            DataViewDefs.TreeMenuItems.Add(new TreeItemMenuViewModel()
            {
                Label = "Add Data View Definition...",
                ExecuteAction = AddDataViewDef
            });

            // The definitions collection is added to `Children` before the data views collection,
            // so it comes first among the children.
            Children.Add(DataViewDefs);

            DataViews = new ResourceCollectionViewModel<DataViewViewModel, galnelio.dataview.DataView>(
                "DataView.png",
                Resource.DataViews,
                (d) => (new DataViewViewModel(d)))
            {
                DisplayName = "Data Views",
            };

            DataViews.TreeMenuItems.Add(new TreeItemMenuViewModel()
            {
                Label = "Add Data View...",
                ExecuteAction = AddDataView
            });

            Children.Add(DataViews);
        }

        protected override void OnInitializeViewModel()
        {
            base.OnInitializeViewModel();
        }

        protected override void OnUninitializeViewModel()
        {
            base.OnUninitializeViewModel();
        }

        private void AddDataViewDef()
        {
            // The validator passes each candidate name to `IsValidName`, and the third argument is
            // the message for names it rejects.
            var name = Shell.ShowInput("New Data View Definition", "Enter a name for the data view definition:", "The name of the data view definition is invalid.",
                n => Shell.ApplicationService.IsValidName(n));

            // A null or empty result creates nothing, so dismissing the prompt leaves the
            // collection unchanged.
            if (!string.IsNullOrEmpty(name))
            {
                DataViewDefs.Children.Add(new DataViewDefViewModel(new galnelio.dataview.DataViewDef()
                {
                    Name = name
                }));
            }
        }

        private void AddDataView()
        {
            var name = Shell.ShowInput("New Data View", "Enter a name for the data view:", "The name of the data view is invalid.",
                n => Shell.ApplicationService.IsValidName(n));

            // As in `AddDataViewDef`, only a non-empty name creates and appends a new `DataView`.
            if (!string.IsNullOrEmpty(name))
            {
                DataViews.Children.Add(new DataViewViewModel(new galnelio.dataview.DataView()
                {
                    Name = name
                }));
            }
        }
    }
}
