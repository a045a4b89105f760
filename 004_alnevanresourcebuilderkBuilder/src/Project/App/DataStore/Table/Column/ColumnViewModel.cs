/*
 * Wraps a single datastore Column as a tree node labelled by its attribute name, with a "Remove"
 * menu entry that takes it out of its parent's children. Editing AttributeName writes through to
 * the Column and relabels the node in the same step.
 */
using System;
using System.Linq.Expressions;
using System.ComponentModel;
using Gemini.Modules.Inspector;
using Gemini.Modules.Inspector.Inspectors;
using alnevan.galnelio.datastore;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;


namespace alnevan.resourcebuilder.kBuilder.Project.App.DataStore.Table.Column
{
	public class ColumnViewModel : ResourceViewModel<global::alnevan.galnelio.datastore.Column>
	{
        /// <summary>
        /// Hidden from the property grid; reads always return null and writes are dropped, while
        /// the tree label is taken from AttributeName.
        /// </summary>
        [Browsable(false)]
        public override string Name 
        {
            get { return null; }
            set {}
        }
        
        public override Uri IconSource
        {
	        get { return ImageSourceHelper.GetResource("Column.png");}
        }
        
        public override bool CanOpen
        {
	        get { return false;}
        }
        
        [DisplayName("Attribute Name")]
        public string AttributeName
        {
	        get { return Resource.AttributeName; }
	        set
	        {
		        // An equal value skips the write, the relabel and the notification, so reassigning
		        // the same name raises no change.
		        if (Resource.AttributeName != value)
		        {
			        Resource.AttributeName = value;
			        DisplayName = value;
			        DirtyNotifyOfPropertyChange(nameof(AttributeName), false);
		        }
	        }
        }
        
        
        public ColumnViewModel(global::alnevan.galnelio.datastore.Column column) : base(column)
        {
        }
        
        protected override void OnInitializeViewModel()
        {
            // The label and the Remove entry are set up before the base initialisation runs; the
            // Remove entry needs ParentViewModel to be assigned by the time it is queried or
            // executed.
            DisplayName = AttributeName;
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
	}
}
