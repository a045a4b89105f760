/*
 * A tree node for a log definition, built in the constructor from the model's lists. It holds an
 * optional Condition node plus three child collections: Fields, Groupings and Sorts. Each
 * collection wraps its model list with a factory that turns model items into view models. The
 * Condition property keeps three things in step: the Children list, the model's condition, and the
 * enabled state of the "Add Condition..." menu item. Removing the condition node from Children
 * resets Condition to null through OnChildrenChanged. The inspector shows Label, picked from the
 * application's label list, along with the four Show flags.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using Caliburn.Micro;
using Gemini.Modules.Inspector;
using alnevan.galnelio.hub;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.definition;
using alnevan.galnelio.hub.query.grouping;
using alnevan.galnelio.hub.query.sort;
using alnevan.galnelio.property;
using alnevan.resourcebuilder.kBuilder.Converters;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Core.Dynamic;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using alnevan.resourcebuilder.kBuilder.Project.App;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Condition;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Log.Field;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef.LogDef;

namespace alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Log
{
    public class LogViewModel : ResourceViewModel<alnevan.galnelio.hub.definition.Log>, ICloneableViewModel
    {
        #region Protected member variables
        /// <summary>
        /// Null whenever the log has no condition.
        /// </summary>
        private IResourceViewModel<alnevan.galnelio.hub.condition.Condition> _condition;
        #endregion

        #region Constructors / Destructors
        public LogViewModel(alnevan.galnelio.hub.definition.Log log)
            : base(log)
        {
            // Enabled only while Condition is null, which limits a log to one condition at a time.
            TreeMenuItems.Add(new TreeItemMenuViewModel() { 
                Name = "Condition",
                Label = "Add Condition...", 
                CanExecuteAction = new Func<bool>(() => { return (Condition == null); }), 
                ExecuteAction = () => AddCondition() });
            // Because of this null entry, the lookup in the Condition setter uses m?.Name.
            TreeMenuItems.Add(null);
            TreeMenuItems.Add(new TreeItemMenuViewModel() { 
                Name = "Remove", 
                Label = "Remove",
                CanExecuteAction = new Func<bool>(() => { return ParentViewModel.CanRemoveChild(this); }),
                ExecuteAction = () => { ParentViewModel.Children.Remove(this); } 
            });

            // load the condition
            if (Resource.Condition() != null)
            {
                // The registry picks the view model that matches the condition type. If it yields
                // null, Condition stays null and the setter does nothing. Otherwise the setter
                // adds the node to Children and writes the condition back to the model.
                Condition = ResourceRegistry<IResourceViewModel<alnevan.galnelio.hub.condition.Condition>, alnevan.galnelio.hub.condition.Condition>.Create(Resource.Condition());
                if (Condition != null)
                    Condition.DisplayName = "Condition";
            }

            // construct the list for fields...
            var fields = new ResourceCollectionViewModel<Field.FieldViewModel, alnevan.galnelio.hub.definition.Field>(
                "MenuItem.png", Resource.Fields(),
                (f) => new Field.FieldViewModel(f))
            {
                DisplayName = $"Fields",
                IsSortedCollection = false
            };
            // Fields is marked as not sorted, which matches the Move Up and Move Down commands
            // offered on each field.
            Fields = fields;
        
            // This command has no CanExecute, so fields can always be added. A new field starts
            // without a definition name.
            Fields.TreeMenuItems.Add(new TreeItemMenuViewModel() { Label = "Add Field Definition", ExecuteAction = () => AddField() });
            Children.Add(Fields);

            // Groupings leaves IsSortedCollection at its default, unlike Fields and Sorts. Each
            // grouping is shown through a generic DynamicViewModel.
            Groupings = new ResourceCollectionViewModel<IResourceViewModel<alnevan.galnelio.hub.query.grouping.Grouping>, alnevan.galnelio.hub.query.grouping.Grouping>(
                 "MenuItem.png", Resource.Groupings(),
                 (f) => new DynamicViewModel<alnevan.galnelio.hub.query.grouping.Grouping>(f))
            {
                DisplayName = $"Groupings",
            };
            Groupings.TreeMenuItems.Add(new TreeItemMenuViewModel() { Label = "Add Grouping", ExecuteAction = () => AddGrouping() });
            Children.Add(Groupings);

            Sorts = new ResourceCollectionViewModel<IResourceViewModel<alnevan.galnelio.hub.query.sort.Sort>, alnevan.galnelio.hub.query.sort.Sort>(
                 "MenuItem.png", Resource.Sorts(),
                 (f) => new DynamicViewModel<alnevan.galnelio.hub.query.sort.Sort>(f))
            {
                DisplayName = $"Sorts",
                IsSortedCollection = false
            };
            Sorts.TreeMenuItems.Add(new TreeItemMenuViewModel() { Label = "Add Sort", ExecuteAction = () => AddSort() });
            Children.Add(Sorts);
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
        /// When the condition node leaves Children by any route, such as its own Remove command,
        /// Condition is set to null. That clears the model's condition and re-enables "Add
        /// Condition...".
        /// </summary>
        protected override void OnChildrenChanged(NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                foreach (object child in e.OldItems!)
                {
                    if (child == Condition)
                        Condition = null;
                }
            }    
            base.OnChildrenChanged(e);
        }

        #endregion

        #region "Object model"
        public IResourceViewModel<alnevan.galnelio.hub.condition.Condition> Condition
        {
            get => _condition;
            set 
            { 
                // Order matters here: the old node is removed and the new one added first, then
                // the field is stored. After that the model is updated, the node is marked dirty,
                // and the menu item is re-queried.
                if (_condition != value)
                {
                    if (_condition != null)
                        Children.Remove(_condition);
                    if (value != null)
                    {
                        Children.Add(value);
                        Sort();
                        // Selection is skipped while the application is opening, so loading a
                        // saved condition from the constructor does not move the tree selection.
                        if (!Shell.ApplicationService.IsAppOpening)
                            value.TreeIsSelected = true;
                    }
                    _condition = value;
                    Resource.Condition(value?.Resource);
                    DirtyNotifyOfPropertyChange(nameof(Condition), false);
                    // The menu item's enabled state depends on Condition being null, so it has to
                    // be re-queried after every change. First throws if no "Condition" item
                    // exists, and the constructor always adds one.
                    TreeMenuItems.First(m => m?.Name == "Condition")!.RequeryCanExecute();
                }
            }
        }
        #endregion


        #region IResourceViewModel

        /// <summary>
        /// Hidden from the inspector. It always reads as null and ignores writes.
        /// </summary>
        [Browsable(false)]
        public override string Name { get => null!; set { } }
        public override Uri IconSource => ImageSourceHelper.GetResource("Log.png");
        public override bool CanOpen => false;
        [Browsable(false)]
        public string? Label
        {
            get => Resource.Label();
            set { if (Resource.Label() != value) { Resource.Label(value); DirtyNotifyOfPropertyChange(nameof(Label), false); } }
        }
        /// <summary>
        /// These nullable flags, like Label, write to the model and mark dirty only when the new
        /// value differs from the stored one.
        /// </summary>
        [DisplayName("Show Printing")]
        public bool? ShowPrinting { get => Resource.ShowPrinting(); set { if (Resource.ShowPrinting() != value) { Resource.ShowPrinting(value); DirtyNotifyOfPropertyChange(nameof(ShowPrinting), false); } } }
        [DisplayName("Show Charting")]
        public bool? ShowCharting { get => Resource.ShowCharting(); set { if (Resource.ShowCharting() != value) { Resource.ShowCharting(value); DirtyNotifyOfPropertyChange(nameof(ShowCharting), false); } } }
        [DisplayName("Show Search")]
        public bool? ShowSearch { get => Resource.ShowSearch(); set { if (Resource.ShowSearch() != value) { Resource.ShowSearch(value); DirtyNotifyOfPropertyChange(nameof(ShowSearch), false); } } }
        [DisplayName("Show Settings Config")]
        public bool? ShowSettingsConfig { get => Resource.ShowSettingsConfig(); set { if (Resource.ShowSettingsConfig() != value) { Resource.ShowSettingsConfig(value); DirtyNotifyOfPropertyChange(nameof(ShowSettingsConfig), false); } } }
        public CollectionViewModel<Field.FieldViewModel> Fields
        {
            get;
            private set;
        }

        public CollectionViewModel<IResourceViewModel<Sort>> Sorts
        {
            get;
            private set;
        }

        public CollectionViewModel<IResourceViewModel<alnevan.galnelio.hub.query.grouping.Grouping>> Groupings
        {
            get;
            private set;
        }
        protected override InspectableObjectBuilder CreateInspectableObjectBuilder()
        {
            return base.CreateInspectableObjectBuilder()
                    .WithCollapsibleGroup(GeneralCategory, g => g
                         .WithEditor(this, e => e.Label, new LabelEditorViewModel<IEnumerable<string>>(App, App, () => App.LabelList, () => {
                             App.AddLabel(l => Label = l, true);
                         }, new CultureLabelConverter())));
        }
        #endregion

        #region Command handling
        private void AddField()
        {
            // The new field starts with no definition name; the user picks one from the
            // FieldViewModel combo box.
            Fields.Children.Add(new FieldViewModel(new alnevan.galnelio.hub.definition.Field()));
        }
        private void AddSort()
        {
            // A new sort is created with a null first argument and ascending direction, to be
            // filled in through its DynamicViewModel.
            Sorts.Children.Add(new DynamicViewModel<Sort>(new Sort(null, SortDirection.Ascending)));
        }
        private void AddGrouping()
        {
            // A new grouping defaults to ascending sort direction.
            Groupings.Children.Add(new DynamicViewModel<alnevan.galnelio.hub.query.grouping.Grouping>(new alnevan.galnelio.hub.query.grouping.Grouping().SortDirection(SortDirection.Ascending)));
        }

        
        private void AddCondition()
        {
            var vm = new alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Condition.ConditionPromptViewModel(this); 
            // Accepted is read straight after ShowInput returns, so the prompt's result must be
            // settled by then.
            Shell.ShowInput("New Condition", "Select a new condition:", "The condition type is required.", null, vm);
            if (vm.Accepted)
            {
                // The cast throws if the selected type does not create a condition view model.
                // Assigning Condition then adds the node to Children and sets the model's
                // condition.
                var instance = (IResourceViewModel<alnevan.galnelio.hub.condition.Condition>)(vm.SelectedType.Create(null));
                instance.DisplayName = "Condition";
                
                Condition = instance;
                
            }
        }
        #endregion

        ViewModel ICloneableViewModel.Clone(ViewModel parent)
        {
            // The parent argument is not used. The constructor rebuilds the whole child tree
            // (condition, fields, groupings, sorts) from the copied properties.
            return new LogViewModel(new alnevan.galnelio.hub.definition.Log(Resource.Properties.Clone()));
        }

    }
}
