/*
 * Wraps a datastore Table as a tree node that holds a "Columns" collection of ColumnViewModel
 * children, with menu entries to add a column and to remove the table from its parent.
 * EntityDefName labels the node, and both EntityDefName and DataSourceName write straight through
 * to the underlying Table. Although both properties are hidden from the default property grid,
 * CreateInspectableObjectBuilder adds them back as combo box editors filled from the App's data
 * source list and entity definition list.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.ComponentModel;
using Gemini.Modules.Inspector;
using Gemini.Modules.Inspector.Inspectors;
using alnevan.galnelio.datastore;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using alnevan.resourcebuilder.kBuilder.Project.App.DataStore.Table.Column;

namespace alnevan.resourcebuilder.kBuilder.Project.App.DataStore.Table
{
	public class TableViewModel : ResourceViewModel<global::alnevan.galnelio.datastore.Table>
	{
        /// <summary>
        /// Hidden from the property grid; reads always return null and writes are dropped.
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

        
        [Browsable(false)]
        [DisplayName("Entity Definition Name")]
        public string EntityDefName
        {
	        get { return Resource.EntityDefName; }
	        set
	        {
		        // Only a changed value is written; because the node label follows the entity
		        // definition name, renaming it relabels the table in the tree.
		        if (Resource.EntityDefName != value)
		        {
			        Resource.EntityDefName = value;
			        DisplayName = value;
			        DirtyNotifyOfPropertyChange(nameof(EntityDefName), false);
		        }
	        }
        }

        [Browsable(false)]
        [DisplayName("Data Source Name")]
        public string DataSourceName
        {
	        get { return Resource.DataSourceName; }
	        set
	        {
		        // Unlike EntityDefName, this setter leaves DisplayName alone, so the label stays
		        // tied to the entity definition name.
		        if (Resource.DataSourceName != value)
		        {
			        Resource.DataSourceName = value;
			        DirtyNotifyOfPropertyChange(nameof(DataSourceName), false);
		        }
	        }
        }
        
        
        public CollectionViewModel<ColumnViewModel> Columns { get; private set; }

        public TableViewModel(global::alnevan.galnelio.datastore.Table table) : base(table)
        {
	        // The factory wraps each Column of Resource.Columns in a ColumnViewModel, the same way
	        // DataStoreViewModel builds its Tables collection.
	        Columns = new ResourceCollectionViewModel<ColumnViewModel, global::alnevan.galnelio.datastore.Column>( 
		        "Column.png", Resource.Columns, c => new ColumnViewModel(c))
	        {
		        DisplayName = "Columns"
	        };
            
	        Columns.TreeMenuItems.Add(new TreeItemMenuViewModel
	        {
		        Label = "Add Column...",
		        ExecuteAction = AddColumn
	        });

	        Children.Add(Columns);
        }
        
        protected override void OnInitializeViewModel()
        {
            // The label is copied from EntityDefName before the Remove entry is added and before
            // the base initialisation runs.
            DisplayName = EntityDefName;
            TreeMenuItems.Add(new TreeItemMenuViewModel
            {
	            Name = "Remove",
	            Label = "Remove",
	            CanExecuteAction = () => ParentViewModel.CanRemoveChild(this),
	            ExecuteAction = () => { ParentViewModel.Children.Remove(this); }
            });
	        
            base.OnInitializeViewModel();
        }

        protected override void OnUninitializeViewModel()
        {
            base.OnUninitializeViewModel();
        }
        
        protected override InspectableObjectBuilder CreateInspectableObjectBuilder()
        {
            // Both combo boxes get their option lists through delegates over App rather than lists
            // passed in here, and IncludeEmpty asks for an empty entry next to the listed names;
            // the editors bind to DataSourceName and EntityDefName, so a choice goes through their
            // setters.
            return base.CreateInspectableObjectBuilder()
                .WithCollapsibleGroup(GeneralCategory, g => g
                .WithEditor<TableViewModel, string, ComboBoxEditorViewModel<string, IEnumerable<string>>>(this,
                    x => x.DataSourceName, new ComboBoxEditorViewModel<string, IEnumerable<string>>(App,
                        () =>  App.LegacyDataSourceList).IncludeEmpty())
                .WithEditor<TableViewModel, string, ComboBoxEditorViewModel<string, IEnumerable<string>>>(this,
                    x => x.EntityDefName, new ComboBoxEditorViewModel<string, IEnumerable<string>>(App,
                        () =>  App.EntityDefList).IncludeEmpty()));
        }

        private void AddColumn()
        {
	        // Appends a view model around a new Column to the Columns node's children, as AddTable
	        // does for tables.
	        Columns.Children.Add(new ColumnViewModel(new global::alnevan.galnelio.datastore.Column()));
        }
	}
}
