/*
 * Edits an item behavior resource: the hub definition it refers to, the step to start at, and a
 * path. The hub definition is picked from composite app-and-hub names gathered across the app's
 * resources, excluding the enclosing definition. Changing it refreshes the step list read from the
 * chosen definition. Tree menu entries reorder the behavior among its hub definition's item
 * behaviors or remove it through the parent. Setters write straight into the resource.
 */
using Gemini.Modules.Inspector;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.galnelio.hub.definition;
using alnevan.resourcebuilder.kBuilder.Helpers;
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.utility;
using System.ComponentModel;
using System;

namespace alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Log.ItemBehavior
{
    public class ItemBehaviorViewModel : ResourceViewModel<alnevan.galnelio.hub.definition.ItemBehavior>, ICloneableViewModel
    {
        [Browsable(false)]
        public override string Name { get => null; set { } }
        public override Uri IconSource => ImageSourceHelper.GetResource("MenuItem.png");
        /// <summary>
        /// Holds a composite app and hub definition name. A change also raises StepList so the
        /// start-step choices follow it, but StartStep keeps its old value.
        /// </summary>
        [Browsable(false)]
        [DisplayName("Hub Definition")]
        public string HubDef
        {
            get => Resource.HubDef();
            set
            {
                if (Resource.HubDef() != value)
                {
                    Resource.HubDef(value);
                    DirtyNotifyOfPropertyChange();
                    NotifyOfPropertyChange(nameof(StepList));
                }
            }
        }
        [Browsable(false)]
        [DisplayName("Start Step")]
        public string StartStep
        {
            get => Resource.StartStep();
            set
            {
                if (Resource.StartStep() != value)
                {
                    Resource.StartStep(value);
                    DirtyNotifyOfPropertyChange();
                }
            }
        }
        public string Path
        {
            get => Resource.Path();
            set
            {
                if (Resource.Path() != value)
                {
                    Resource.Path(value);
                    DirtyNotifyOfPropertyChange();
                }
            }
        }
        public IEnumerable<string> HubDefList
        {
            get
            {
                // The enclosing hub definition's composite name is found by walking ancestors with
                // no depth limit and is filtered out of the result.
                var hubDef = ObjectNameHelper.CreateCompositeObjectName(App.Name, GetAncestorViewModel<HubDefViewModel>(int.MaxValue).Name);
                return Shell.ApplicationService.GetAllResourcesForApp(App.Resource, a => a.HubDefs)
                    .Select(hd => ObjectNameHelper.CreateCompositeObjectName(hd.App.Name, hd.Resource.Name()))
                    .Distinct()
                    .OrderBy(s => s)
                    .Where(hd => hd != hubDef);
            }
        }
        public IEnumerable<string> StepList
        {
            get
            {
                // An empty selection, an unknown app or a missing definition name each yield an
                // empty sequence rather than null.
                if (string.IsNullOrEmpty(HubDef))
                    return Enumerable.Empty<string>();
                // The app part and the object part are split from the same composite value, then
                // the definition is looked up by name inside that app.
                var hubDefApp = Shell.ApplicationService.GetAppByName(ObjectNameHelper.GetAppNameFromRefValue(HubDef));
                var hubDefName = ObjectNameHelper.GetObjectNameFromCompositeName(HubDef);
                var hubDef = hubDefApp?.HubDefs.FirstOrDefault(hd => hd.Name() == hubDefName);
                if (hubDef is null)
                    return Enumerable.Empty<string>();
                return hubDef.Steps().Select(s => s.Name());
            }
        }
        public ItemBehaviorViewModel(alnevan.galnelio.hub.definition.ItemBehavior itemBehavior) : base(itemBehavior)
        {
    }
        protected override void OnInitializeViewModel()
        {
            TreeMenuItems.Add(new TreeItemMenuViewModel()
            {
                Label = "Move Up"
                , ExecuteAction = MoveUp,
                CanExecuteAction = CanMoveUp
            });
            TreeMenuItems.Add(new TreeItemMenuViewModel()
            {
                Label = "Move Down"
                ,
                ExecuteAction = MoveDown,
                CanExecuteAction = CanMoveDown
            });
            TreeMenuItems.Add(new TreeItemMenuViewModel()
            {
                Name = "Remove",
                Label = "Remove"
                , CanExecuteAction = () => ParentViewModel.CanRemoveChild(this)
                , ExecuteAction = () => ParentViewModel.Children.Remove(this)
            });
            base.OnInitializeViewModel();
        }
        protected override void OnUninitializeViewModel()
        {
            base.OnUninitializeViewModel();
        }
        /// <summary>
        /// HubDef and StartStep become combo boxes in the General group. Their lists are passed as
        /// lambdas, so they are read when the editor asks. The start-step box also offers an empty
        /// entry.
        /// </summary>
        protected override InspectableObjectBuilder CreateInspectableObjectBuilder()
        {
            return base.CreateInspectableObjectBuilder()
                .WithCollapsibleGroup(GeneralCategory, g =>
                    g.WithEditor(this, a => a.HubDef, new ComboBoxEditorViewModel<string, IEnumerable<string>>(this, () => HubDefList))
                        .WithEditor(this, a => a.StartStep, new ComboBoxEditorViewModel<string, IEnumerable<string>>(this, () => StepList).IncludeEmpty())
                );
        }
        private bool CanMoveDown()
        {
            return GetAncestorViewModel<HubDefViewModel>(int.MaxValue).Resource.ItemBehaviors().CanMoveDown(Resource);
        }
        private bool CanMoveUp()
        {
            return GetAncestorViewModel<HubDefViewModel>(int.MaxValue).Resource.ItemBehaviors().CanMoveUp(Resource);
        }
        /// <summary>
        /// Moves this view model one place up among the hub definition's ItemBehaviors children.
        /// The menu gates it with CanMoveUp, which checks the resource list, because index 0 would
        /// give a target of -1.
        /// </summary>
        private void MoveUp()
        {
            var hubDef = GetAncestorViewModel<HubDefViewModel>(int.MaxValue);
            var index = hubDef.ItemBehaviors.Children.IndexOf(this);
            hubDef.ItemBehaviors.Children.Move(index, index - 1);
        }
        /// <summary>
        /// Mirrors MoveUp with index + 1, gated by CanMoveDown.
        /// </summary>
        private void MoveDown()
        {
            var hubDef = GetAncestorViewModel<HubDefViewModel>(int.MaxValue);
            var index = hubDef.ItemBehaviors.Children.IndexOf(this);
            hubDef.ItemBehaviors.Children.Move(index, index + 1);
        }
        ViewModel ICloneableViewModel.Clone(ViewModel parent)
        {
            return new ItemBehaviorViewModel(new (Resource.Properties.Clone()));
        }
    }
}
