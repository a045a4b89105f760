/*
 * A tree node for a single field entry of a log definition. Its one editable value is the
 * field-definition name, which the inspector offers as a combo box filled from the field
 * definitions of the ancestor HubDef's log definition. Setting that value writes it into the
 * underlying Field and renames the node. The tree menu moves the node within the parent log's
 * Fields collection, or removes it through the parent view model. Cloning copies the model
 * properties into a fresh Field and a new view model.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using Caliburn.Micro;
using Gemini.Modules.Inspector;
using alnevan.galnelio.hub;
using alnevan.galnelio.hub.behavior;
using alnevan.galnelio.hub.definition;
using alnevan.galnelio.property;
using alnevan.resourcebuilder.kBuilder.Converters;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Core.Dynamic;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using alnevan.resourcebuilder.kBuilder.Project.App;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Log.Field;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef.LogDef;

namespace alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Log.Field
{
    public class FieldViewModel : ResourceViewModel<alnevan.galnelio.hub.definition.Field>, ICloneableViewModel
    {
        #region Constructors / Destructors
        public FieldViewModel(alnevan.galnelio.hub.definition.Field field) 
            : base(field)
        {
        }

        protected override void OnInitializeViewModel()
        {
            // The tree label starts as the field-definition name; the FieldDef setter keeps the
            // two in step afterwards.
            DisplayName = FieldDef;
            TreeMenuItems.Add(new TreeItemMenuViewModel() { Label = "Move Up", ExecuteAction = () => MoveUp(), CanExecuteAction = () => CanMoveUp() });
            TreeMenuItems.Add(new TreeItemMenuViewModel() { Label = "Move Down", ExecuteAction = () => MoveDown(), CanExecuteAction = () => CanMoveDown() });
            // Removal goes through ParentViewModel.Children, so the parent collection handles
            // detaching the node. The parent's CanRemoveChild decides whether the item is enabled.
            TreeMenuItems.Add(new TreeItemMenuViewModel() { 
                Name = "Remove", 
                Label = "Remove",
                CanExecuteAction = new Func<bool>(() => { return ParentViewModel.CanRemoveChild(this); }),
                ExecuteAction = () => { ParentViewModel.Children.Remove(this); } 
            });
            base.OnInitializeViewModel();
        }

        protected override void OnUninitializeViewModel()
        {
            base.OnUninitializeViewModel();
        }

        #endregion

        #region new prop
        /// <summary>
        /// Hidden from the inspector. It always reads as null and ignores writes, so the node is
        /// identified by DisplayName alone.
        /// </summary>
        [Browsable(false)]
        public override string Name { get => null!; set { } }
        public override Uri IconSource => ImageSourceHelper.GetResource("MenuItem.png");
        [Browsable(false)]
        [DisplayName("Field Definition")]
        public string FieldDef
        {
            get => Resource.FieldDef();
            // The model is written, and the node marked dirty, only when the name really changes.
            // Re-selecting the same entry leaves everything untouched.
            set { if (Resource.FieldDef() != value) { Resource.FieldDef(value); DisplayName = value; DirtyNotifyOfPropertyChange(nameof(FieldDef), false); } }
        }
        #endregion
        #region IResourceViewModel
        public override bool CanOpen => false;
        #endregion
        #region Command handling
        /// <summary>
        /// Choices come from the nearest HubDef ancestor, which is assumed to exist. When it has no
        /// LogDef, the combo box gets an empty list instead of null.
        /// </summary>
        public IEnumerable<string> FieldDefs
        {
            get
            {
                var hubDef = GetAncestorViewModel<HubDefViewModel>();
                var log = GetAncestorViewModel<LogViewModel>();
                var logDef = hubDef!.LogDef;
                if (logDef != null)
                {
                    return logDef.FieldDefs.Select(d => d.Name);
                }
                return Array.Empty<string>();
            }
        }
        /// <summary>
        /// Enablement is checked against the log model's field list, while the move itself acts on
        /// the view-model collection. The two therefore need to share the same order for the checks
        /// to match the moves.
        /// </summary>
        private bool CanMoveDown()
        {
            var logVM = GetAncestorViewModel<LogViewModel>();
            return logVM!.Resource.Fields().CanMoveDown(Resource);
        }

        private bool CanMoveUp()
        {
            var logVM = GetAncestorViewModel<LogViewModel>();
            return logVM!.Resource.Fields().CanMoveUp(Resource);
        }

        private void MoveUp()
        {
            var logVM = GetAncestorViewModel<LogViewModel>();
            // The node shifts by one place in its parent collection. A field at index 2 moves to
            // index 1, and Move Down would take it to 3.
            var index = logVM!.Fields.Children.IndexOf(this);
            logVM!.Fields.Children.Move(index, index - 1);
        }

        private void MoveDown()
        {
            var logVM = GetAncestorViewModel<LogViewModel>();
            var index = logVM!.Fields.Children.IndexOf(this);
            logVM!.Fields.Children.Move(index, index + 1);
        }


        protected override InspectableObjectBuilder CreateInspectableObjectBuilder()
        {
            // The combo-box editor reads FieldDefs through a delegate, so it picks up whatever
            // definitions the ancestor holds at the time it is used.
            return base.CreateInspectableObjectBuilder()
                    .WithCollapsibleGroup(GeneralCategory, g => g
                        .WithEditor(this, a => a.FieldDef, new ComboBoxEditorViewModel<string, IEnumerable<string>>(this, () => FieldDefs)));
        }

        #endregion
        ViewModel ICloneableViewModel.Clone(ViewModel parent)
        {
            // The parent argument is not used. Only the model properties are copied into the new
            // Field.
            return new FieldViewModel(new alnevan.galnelio.hub.definition.Field(Resource.Properties.Clone()));
        }
    }
}
