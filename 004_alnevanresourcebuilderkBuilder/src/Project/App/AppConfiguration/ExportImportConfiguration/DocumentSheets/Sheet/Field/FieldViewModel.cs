/*
 * Wraps a Field of an export or import sheet as a tree node that owns a collection of field values
 * and can be moved within its sheet. The constructor adds Move Up and Move Down menu entries and
 * builds a Field Values child collection from Resource.FieldValues. OnInitializeViewModel then
 * labels the node with Attribute and adds a Remove entry. Moving goes through the nearest
 * SheetViewModel ancestor: the enabling checks look at the sheet's model list of fields, while the
 * moves reorder the sheet's Fields view-model children. Label is chosen in the inspector from the
 * application's label list, and a second path creates a new label.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using alnevan.resourcebuilder.kBuilder.Converters;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using alnevan.resourcebuilder.kBuilder.Project.App.AppConfiguration.ExportImportConfiguration.DocumentSheets.Sheet.Field.FieldValue;
using Gemini.Modules.Inspector;
using FieldValueViewModel = alnevan.resourcebuilder.kBuilder.Project.App.AppConfiguration.ExportImportConfiguration.DocumentSheets.Sheet.Field.FieldValue.FieldValueViewModel;

namespace alnevan.resourcebuilder.kBuilder.Project.App.AppConfiguration.ExportImportConfiguration.DocumentSheets.Sheet.Field
{
    public class FieldViewModel : ResourceViewModel<alnevan.galnelio.configuration.Field>, ICloneableViewModel
    {

        /// <summary>
        /// The node has no name of its own: the getter yields null and assignments are discarded.
        /// </summary>
        [Browsable(false)]
        public override string Name
        {
            get => null;
            set
            {
            }
        }

        public override Uri IconSource => ImageSourceHelper.GetResource("Field.png");

        public override bool CanOpen => false;

        public string Attribute
        {
            get => Resource.Attribute;
            set
            {
                if (Resource.Attribute != value)
                {
                    Resource.Attribute = value;
                    // This keeps the tree label in step with the attribute, matching the label
                    // that OnInitializeViewModel sets first.
                    DisplayName = value;
                    DirtyNotifyOfPropertyChange(nameof(Attribute));
                }
            }
        }

        [DisplayName("Is Link")]
        public bool IsLink
        {
            get => Resource.IsLink;
            set
            {
                if (Resource.IsLink != value)
                {
                    Resource.IsLink = value;
                    DirtyNotifyOfPropertyChange(nameof(IsLink));
                }
            }
        }
        [DisplayName("Is Attached")]
        public bool IsAttached
        {
            get => Resource.IsAttached;
            set
            {
                if (Resource.IsAttached != value)
                {
                    Resource.IsAttached = value;
                    DirtyNotifyOfPropertyChange(nameof(IsAttached));
                }
            }
        }

        /// <summary>
        /// This property is hidden from the attribute-driven listing. It is edited through the
        /// label editor built in CreateInspectableObjectBuilder.
        /// </summary>
        [Browsable(false)]
        public string Label
        {
            get => Resource.Label;
            set
            {
                if (Resource.Label != value)
                {
                    Resource.Label = value;
                    DirtyNotifyOfPropertyChange(nameof(Label));
                }
            }
        }

        [DisplayName("Output Type")]
        public alnevan.galnelio.configuration.FieldOutputType OutputType
        {
            get => Resource.OutputType;
            set
            {
                if (Resource.OutputType != value)
                {
                    Resource.OutputType = value;
                    DirtyNotifyOfPropertyChange(nameof(OutputType));
                }
            }
        }

        public CollectionViewModel<FieldValueViewModel> FieldValues { get; private set; }

        public FieldViewModel(alnevan.galnelio.configuration.Field field) : base(field)
        {
            // The move entries are added in the constructor, while Remove is added later in
            // OnInitializeViewModel, so the move entries are added to TreeMenuItems first.
            TreeMenuItems.Add(new TreeItemMenuViewModel
            {
                Label = "Move Up",
                ExecuteAction = MoveUp,
                CanExecuteAction = CanMoveUp
            });

            TreeMenuItems.Add(new TreeItemMenuViewModel
            {
                Label = "Move Down",
                ExecuteAction = MoveDown,
                CanExecuteAction = CanMoveDown
            });

            // The factory lambda wraps each FieldValue already in the model.
            FieldValues = new ResourceCollectionViewModel<FieldValueViewModel, alnevan.galnelio.configuration.FieldValue>(
                "FieldValue.png", Resource.FieldValues, (fv) => new FieldValueViewModel(fv))
            {
                DisplayName = "Field Values"
            };


            // This entry is added to the collection node, so Add Field Value appears on the Field
            // Values branch.
            FieldValues.TreeMenuItems.Add(new TreeItemMenuViewModel
            {
                Label = "Add Field Value...",
                ExecuteAction = AddFieldValue
            });


            Children.Add(FieldValues);
        }

        protected override void OnInitializeViewModel()
        {
            DisplayName = Attribute;
            // ParentViewModel is resolved when the entry runs, and the parent decides through
            // CanRemoveChild whether this field may be removed.
            TreeMenuItems.Add(new TreeItemMenuViewModel
            {
                Name = "Remove",
                Label = "Remove",
                CanExecuteAction = () => ParentViewModel.CanRemoveChild(this),
                ExecuteAction = () => ParentViewModel.Children.Remove(this)
            });
            base.OnInitializeViewModel();
        }

        protected override void OnUninitializeViewModel()
        {
            base.OnUninitializeViewModel();
        }

        protected override InspectableObjectBuilder CreateInspectableObjectBuilder()
        {
            return base.CreateInspectableObjectBuilder()
                .WithCollapsibleGroup(GeneralCategory, g => g
                    .WithEditor(this, x => x.Label, new LabelEditorViewModel<IEnumerable<string>>(
                        App,
                        App,
                        () => App.LabelList,
                        () =>
                        {
                            // AddLabel receives a callback that assigns the new label through the
                            // Label setter. The field is therefore marked dirty just as with a
                            // normal edit.
                            App.AddLabel(l => { Label = l; }, true);
                        },
                        new CultureLabelConverter()))
                );
        }

        private void AddFieldValue()
        {
            // Adds to the collection's children a new view model wrapped around an empty
            // FieldValue.
            FieldValues.Children.Add(new FieldValueViewModel(new alnevan.galnelio.configuration.FieldValue()));
        }

        private bool CanMoveDown()
        {
            // The field must sit under a SheetViewModel, because the lookup result is used
            // directly.
            var sheet = GetAncestorViewModel<SheetViewModel>(int.MaxValue);
            // A field in the last position of the model list cannot move down. For example, with
            // three fields, index 2 equals Count - 1 = 2, so the method returns false.
            if (sheet.Resource.Fields.IndexOf(Resource) == sheet.Resource.Fields.Count - 1)
            {
                return false;
            }
            return true;
        }

        private bool CanMoveUp()
        {
            var sheet = GetAncestorViewModel<SheetViewModel>(int.MaxValue);
            // Only the first field, at index 0, cannot move up; every other position can.
            if (sheet.Resource.Fields.IndexOf(Resource) == 0)
            {
                return false;
            }
            return true;
        }

        private void MoveUp()
        {
            var sheet = GetAncestorViewModel<SheetViewModel>(int.MaxValue);
            // The position comes from the view-model children, not from the model list that the
            // checks used. For index 2, Move(2, 1) puts this field one place higher.
            var index = sheet.Fields.Children.IndexOf(this);
            sheet.Fields.Children.Move(index, index - 1);
        }

        private void MoveDown()
        {
            var sheet = GetAncestorViewModel<SheetViewModel>(int.MaxValue);
            // For index 1, Move(1, 2) shifts this field one place down. CanMoveDown is what
            // disables this entry for the last field.
            var index = sheet.Fields.Children.IndexOf(this);
            sheet.Fields.Children.Move(index, index + 1);
        }

        #region ICloneableViewModel Members

        /// <summary>
        /// The parent argument is ignored. A new Field is built from the current Resource and
        /// wrapped in a fresh view model, whose constructor rebuilds the move entries and the Field
        /// Values child.
        /// </summary>
        ViewModel ICloneableViewModel.Clone(ViewModel parent)
        {
            return new FieldViewModel(new alnevan.galnelio.configuration.Field(Resource));
        }

        #endregion
    }
}
