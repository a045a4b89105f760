/*
 * Presents a data store as a tree node whose only child is a "Tables" collection node, in which
 * each Table of the store is shown through a TableViewModel made by the collection's factory. The
 * collection's menu offers "Add Table...", which appends a view model around a new Table. The
 * store node has no name in the property grid and cannot be opened.
 */
using System.Linq.Expressions;
using System.ComponentModel;
using System;
using Gemini.Modules.Inspector;
using alnevan.galnelio.datastore;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using alnevan.resourcebuilder.kBuilder.Project.App.DataStore.Table;

namespace alnevan.resourcebuilder.kBuilder.Project.App.DataStore
{
    public class DataStoreViewModel : ResourceViewModel<global::alnevan.galnelio.datastore.DataStore>
    {
        /// <summary>
        /// Hidden from the property grid; reads always return null and assignments are discarded.
        /// </summary>
        [Browsable(false)]
        public override string Name 
        {
            get { return null; }
            set {}
        }
        
        public override Uri IconSource
        {
            get { return ImageSourceHelper.GetResource("DataStore.png");}
        }
        
        public override bool CanOpen
        {
            get { return false;}
        }

        public CollectionViewModel<TableViewModel> Tables { get; private set; }

        public DataStoreViewModel(global::alnevan.galnelio.datastore.DataStore table) : base(table)
        {
            // The factory wraps each Table of Resource.Tables in a TableViewModel; the collection
            // gets the same "DataStore.png" resource name that IconSource uses.
            Tables = new ResourceCollectionViewModel<TableViewModel, global::alnevan.galnelio.datastore.Table>( 
                "DataStore.png", Resource.Tables, t => new TableViewModel(t))
            {
                DisplayName = "Tables"
            };
            
            Tables.TreeMenuItems.Add(new TreeItemMenuViewModel
            {
                Label = "Add Table...",
                ExecuteAction = AddTable
            });

            Children.Add(Tables);
        }
        
        protected override void OnInitializeViewModel()
        {
            base.OnInitializeViewModel();
        }

        protected override void OnUninitializeViewModel()
        {
            base.OnUninitializeViewModel();
        }

        protected override InspectableObjectBuilder CreateInspectableObjectBuilder()
        {
            return base.CreateInspectableObjectBuilder();
        }

        private void AddTable()
        {
            // The new view model goes into the collection's Children and starts from a Table built
            // with its parameterless constructor.
            Tables.Children.Add(new TableViewModel(new global::alnevan.galnelio.datastore.Table()));
        }
    }
}
