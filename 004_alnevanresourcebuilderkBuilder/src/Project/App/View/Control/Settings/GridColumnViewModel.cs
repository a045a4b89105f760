/*
 * Represents one grid column as a tree node and inspector target. Its display name combines its
 * culture-converted label with its 1-based position in the parent column collection. The tree menu
 * moves, inserts and removes columns. Each of these operations looks up the column list of the
 * nearest GridSettingsViewModel ancestor, or failing that the DataSheetSettingsViewModel one, and
 * checks positions there. Under grid settings, a move also swaps the GridColumn values of the
 * ControlViewModel's controls in the two affected columns, before the node is moved in the
 * collection and both display names are renumbered.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows;
using Caliburn.Micro;
using Gemini.Modules.Inspector;
using alnevan.galnelio.ui;
using alnevan.resourcebuilder.kBuilder.Converters;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Inspectors;

namespace alnevan.resourcebuilder.kBuilder.Project.App.View.Control.Settings
{
    public sealed class GridColumnViewModel : ResourceViewModel<GridColumn>
    {
        /// <summary>
        /// Holds the label text after CultureLabelConverter, or Name when that result is empty.
        /// MoveUp and MoveDown read it from sibling columns to rebuild their display names.
        /// </summary>
        private string _convertedLabel;
        private readonly CultureLabelConverter _cultureLabelConverter = new CultureLabelConverter();

        #region Properties
        [ReadOnly(true)]
        public override string Name
        {
            get { return "Column"; }
            set { }
        }

        [Browsable(false)]
        public override bool CanOpen => false;

        public override Uri IconSource
        {
            get
            {
                return ImageSourceHelper.GetResource("Column.png");
            }
        }

        [Browsable(false)]
        public string Label
        {
            get { return Resource.Label; }
            set
            {
                if (Resource.Label != value)
                {
                    Resource.Label = value;
                    // Re-derives the display name. For example, a label converting to "Price" on
                    // the third column gives "Price 3", and a label converting to empty text gives
                    // "Column 3". Without a parent collection the index is null, so the name ends
                    // after the space.
                    _convertedLabel = (string)_cultureLabelConverter.Convert(Label,null,null,null);
                    _convertedLabel = !string.IsNullOrEmpty(_convertedLabel) ? _convertedLabel : Name;
                    DisplayName = $"{_convertedLabel} {GetParentViewModel<CollectionViewModel<GridColumnViewModel>>()?.Children.IndexOf(this) + 1}";
                    DirtyNotifyOfPropertyChange(nameof(Label));
                }
            }
        }

        public string Width
        {
            get { return Resource.Position.Size.Width; }
            set
            {
                if (Resource.Position.Size.Width != value)
                {
                    Resource.Position.Size.Width = value;
                    DirtyNotifyOfPropertyChange(nameof(Width));
                }
            }
        }

        public long MinWidth
        {
            get { return Resource.MinWidth; }
            set
            {
                if (Resource.MinWidth != value)
                {
                    Resource.MinWidth = value;
                    DirtyNotifyOfPropertyChange(nameof(MinWidth));
                }
            }
        }

        public long MaxWidth
        {
            get { return Resource.MaxWidth; }
            set
            {
                if (Resource.MaxWidth != value)
                {
                    Resource.MaxWidth = value;
                    DirtyNotifyOfPropertyChange(nameof(MaxWidth));
                }
            }
        }

        #endregion

        public GridColumnViewModel(GridColumn gridColumn)
            : base(gridColumn)
        {
            // Guarantees a Position so that Width, which reads Resource.Position.Size, is usable
            // right after construction, as InsertColumn relies on.
            if (Resource.Position == null)
            {
                Resource.Position = new Position();
            }
        }

        protected override void OnInitializeViewModel()
        {
            _convertedLabel = (string)_cultureLabelConverter.Convert(Label, null, null, null);
            _convertedLabel = !string.IsNullOrEmpty(_convertedLabel) ? _convertedLabel : Name;
            // There is no null check here, so the column must already belong to a
            // CollectionViewModel<GridColumnViewModel> when it is initialized. Index 0 is shown as
            // 1.
            var itemIndex = GetParentViewModel<CollectionViewModel<GridColumnViewModel>>().Children.IndexOf(this);
            DisplayName = $"{_convertedLabel} {itemIndex+1}";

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
            TreeMenuItems.Add(new TreeItemMenuViewModel
            {
                Label = "Insert Column",
                ExecuteAction = InsertColumn,
            });
            // Removal is delegated to the parent collection, and CanRemoveChild decides whether
            // the command is enabled.
            TreeMenuItems.Add(new TreeItemMenuViewModel()
            {
                Name = "Remove",
                Label = "Remove",
                CanExecuteAction = () => ParentViewModel.CanRemoveChild(this),
                ExecuteAction = () => ParentViewModel.Children.Remove(this)
            });
            base.OnInitializeViewModel();
        }

        protected override InspectableObjectBuilder CreateInspectableObjectBuilder()
        {
            // The label editor lists App.LabelList and converts entries with
            // CultureLabelConverter. Its add action calls App.AddLabel, whose callback assigns the
            // new label through the Label setter so the display name is rebuilt.
            return base.CreateInspectableObjectBuilder().WithCollapsibleGroup(
                GeneralCategory,
                g => g.WithEditor<GridColumnViewModel, string, LabelEditorViewModel<IEnumerable<string>>>(this, (e => e.Label), new LabelEditorViewModel<IEnumerable<string>>(App, App, (() => App.LabelList), () =>
                {
                    App.AddLabel(l =>
                    {
                        Label = l;
                    }, true);
                }, converter: new CultureLabelConverter())));
        }
        
        private bool CanMoveDown()
        {
            var coll = GetParentViewModel<CollectionViewModel<GridColumnViewModel>>();
            var gridSettingsViewModel = coll.GetParentViewModel<GridSettingsViewModel>();
            var dataSheetSettingsViewModel = coll.GetParentViewModel<DataSheetSettingsViewModel>();
            // Data sheet columns have no GridSettingsViewModel ancestor, so the
            // DataSheetSettingsViewModel list is used. A column at the last index cannot move
            // down.
            var columnsList = gridSettingsViewModel?.Resource.Columns ?? dataSheetSettingsViewModel.Resource.Columns;

            if (columnsList.IndexOf(Resource) == columnsList.Count - 1)
            {
                return false;
            }

            return true;
        }

        private bool CanMoveUp()
        {
            var coll = GetParentViewModel<CollectionViewModel<GridColumnViewModel>>();
            var gridSettingsViewModel = coll.GetParentViewModel<GridSettingsViewModel>();
            var dataSheetSettingsViewModel = coll.GetParentViewModel<DataSheetSettingsViewModel>();
            var columnsList = gridSettingsViewModel?.Resource.Columns ?? dataSheetSettingsViewModel.Resource.Columns;

            // The first column cannot move up; in a list of three, only indexes 1 and 2 enable the
            // command.
            if (columnsList.IndexOf(Resource) == 0)
            {
                return false;
            }

            return true;
        }

        private void InsertColumn()
        {
            var coll = GetParentViewModel<CollectionViewModel<GridColumnViewModel>>();
            var gridSettingsViewModel = coll.GetParentViewModel<GridSettingsViewModel>();
            var dataSheetSettingsViewModel = coll.GetParentViewModel<DataSheetSettingsViewModel>();
            var columnsList = gridSettingsViewModel?.Resource.Columns ?? dataSheetSettingsViewModel.Resource.Columns;

            var currIndex = columnsList.IndexOf(Resource);
            
            // Appends a column with Width "Auto", then calls its MoveUp until its resource reaches
            // this column's earlier index, so it lands just before this column. For example, with
            // A, B, C and Insert on B (index 1), the new D moves up twice, giving A, D, B, C.
            coll.Children.Add(new GridColumnViewModel(new GridColumn()) {Width = "Auto" });

            GridColumnViewModel newColumn = (GridColumnViewModel)coll.Children.Last();

            while (columnsList.IndexOf(newColumn.Resource) != currIndex)
            {
                newColumn.MoveUp();
            }

        }

        private void MoveUp()
        {
            var coll = GetParentViewModel<CollectionViewModel<GridColumnViewModel>>();
            var gridSettingsViewModel = coll.GetParentViewModel<GridSettingsViewModel>();
            var dataSheetSettingsViewModel = coll.GetParentViewModel<DataSheetSettingsViewModel>();
            var columnsList = gridSettingsViewModel?.Resource.Columns ?? dataSheetSettingsViewModel.Resource.Columns;
            var columnIndex = columnsList.IndexOf(Resource);

            // Controls are swapped only under grid settings. For a column at list index 2, the
            // controls in GridColumn 3 and GridColumn 2 trade places.
            if (gridSettingsViewModel != null)
                SwapColumnControls(columnIndex + 1, columnIndex);

            //Swap VMs
            columnIndex = coll.Children.IndexOf(this);
            // After the move this node sits at columnIndex - 1 and its neighbour at columnIndex;
            // the two are renumbered to match. Moving up from index 2 names them "... 2" and "...
            // 3".
            coll.Children.Move(columnIndex, columnIndex - 1);

            //Swap DisplayNames
            coll.Children[columnIndex - 1].DisplayName = $"{((GridColumnViewModel)coll.Children[columnIndex - 1])._convertedLabel} {columnIndex}";
            coll.Children[columnIndex].DisplayName = $"{((GridColumnViewModel)coll.Children[columnIndex])._convertedLabel} {columnIndex + 1}";
        }

        private void MoveDown()
        {
            var coll = GetParentViewModel<CollectionViewModel<GridColumnViewModel>>();
            var gridSettingsViewModel = coll.GetParentViewModel<GridSettingsViewModel>();
            var dataSheetSettingsViewModel = coll.GetParentViewModel<DataSheetSettingsViewModel>();
            var columnsList = gridSettingsViewModel?.Resource.Columns ?? dataSheetSettingsViewModel.Resource.Columns;
            var columnIndex = columnsList.IndexOf(Resource);

            // Moving down swaps the next pair of GridColumn values. For a column at list index 2,
            // that is GridColumn 3 and GridColumn 4.
            if (gridSettingsViewModel != null)
                SwapColumnControls(columnIndex + 1, columnIndex + 2);

            //Swap VMs
            columnIndex = coll.Children.IndexOf(this);
            // After the move the neighbour sits at columnIndex and this node at columnIndex + 1.
            // Moving down from index 2 renames them "... 3" and "... 4".
            coll.Children.Move(columnIndex, columnIndex + 1);

            //Swap DisplayNames
            coll.Children[columnIndex].DisplayName = $"{((GridColumnViewModel)coll.Children[columnIndex])._convertedLabel} {columnIndex + 1}";
            coll.Children[columnIndex + 1].DisplayName = $"{((GridColumnViewModel)coll.Children[columnIndex + 1])._convertedLabel} {columnIndex + 2}";
        }

        private void SwapColumnControls(int fromColumn, int toColumn)
        {
            // The controls to renumber belong to the nearest ControlViewModel up the tree.
            var controlViewModel = this.GetAncestorViewModel<ControlViewModel>(int.MaxValue);

            // Both sets are copied to arrays before any change. Otherwise, once the from controls
            // were given toColumn, a lazy query for toColumn would also pick them up and move them
            // back.
            var fromItems = controlViewModel.Controls.Where(c => c.GridColumn == fromColumn).ToArray();
            var toItems = controlViewModel.Controls.Where(c => c.GridColumn == toColumn).ToArray();
            using (new SwapGridSeriesContext())
            {

                foreach (var control in fromItems)
                {
                    control.GridColumn = toColumn;
                }
                foreach (var control in toItems)
                {
                    control.GridColumn = fromColumn;
                }
            }

            // A single Children notification is raised on Controls, and only after both loops have
            // finished.
            controlViewModel.Controls.NotifyOfPropertyChange("Children");
        }

    }
}
