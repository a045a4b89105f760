/*
 * Edits a grid control's row and column definitions as tree nodes under a settings node.
 * GridSettingsViewModel builds a Columns collection bound to Resource.Columns and a Rows
 * collection holding one GridRowViewModel per height string in Resource.Rows, each tagged with its
 * position. A row node's _index must stay in step with its slot among the Rows children and with
 * the matching Resource.Rows entry. Moving, inserting and removing rows update all three together.
 * Moves also swap the GridRow values of the controls placed in the two affected rows, so the
 * controls stay with their row. Editing a Height rebuilds Resource.Rows from every row node.
 */
using System;
using System.Linq;
using Caliburn.Micro;
using Gemini.Modules.Inspector;
using Gemini.Modules.Inspector.Inspectors;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using alnevan.galnelio.ui;
using System.ComponentModel;
using Action = System.Action;

namespace alnevan.resourcebuilder.kBuilder.Project.App.View.Control.Settings;

/// <summary>
/// Tree node for one grid row definition: _gridRow holds the row's height string, such as "Auto",
/// and _index holds its zero-based position, shown one-based in DisplayName.
/// </summary>
public sealed class GridRowViewModel : TreeItemViewModel
{
    private int _index;
    private string _gridRow;

    #region Public Properties

    /// <summary>
    /// Read-only from outside; the move, insert and remove methods change _index directly,
    /// including on neighbouring row nodes.
    /// </summary>
    [Browsable(false)]
    public int Index
    {
        get => _index;
    }

    #endregion

    [ReadOnly(true)]
    public override string Name
    {
        get => "Row";
        set { }
    }

    [Browsable(false)]
    public override bool CanOpen
    {
        get => false;
    }

    public override Uri IconSource
    {
        get => ImageSourceHelper.GetResource("Row.png");
    }

    /// <summary>
    /// A changed height is stored and then the whole Resource.Rows list is rebuilt from all row
    /// nodes through the GridSettingsViewModel ancestor, so the entry at this row's position picks
    /// up the new value; an equal value does nothing and raises no notification.
    /// </summary>
    public string Height
    {
        get => _gridRow;
        set
        {
            if (_gridRow != value)
            {
                _gridRow = value;

                //Update resource rows
                GetAncestorViewModel<GridSettingsViewModel>().UpdateRows();

                DirtyNotifyOfPropertyChange("Height");
            }
        }
    }

    /// <summary>
    /// DisplayName is one-based, so index 0 shows as "Row 1".
    /// </summary>
    public GridRowViewModel(string gridRow, int index) : base(false)
    {
        _gridRow = gridRow;
        _index = index;
        DisplayName = $"Row {_index + 1}";
    }

    #region Protected Functions

    protected override void OnInitializeViewModel()
    {
        // Move Up and Move Down are disabled at the last and first rows; Insert Row has no
        // can-execute check.
        TreeMenuItems.Add(new TreeItemMenuViewModel() { Label = "Move Up", ExecuteAction = MoveUp, CanExecuteAction = CanMoveUp});
        TreeMenuItems.Add(new TreeItemMenuViewModel() { Label = "Move Down", ExecuteAction = MoveDown, CanExecuteAction = CanMoveDown});
        TreeMenuItems.Add(new TreeItemMenuViewModel() { Label = "Insert Row", ExecuteAction = InsertRow});
        TreeMenuItems.Add(new TreeItemMenuViewModel() {
            Name = "Remove",
            Label = "Remove",
            CanExecuteAction = () => ParentViewModel.CanRemoveChild(this),
            ExecuteAction = () =>
            {
                // This removes the tree node and its Resource.Rows entry and renumbers the
                // following rows.
                Remove();
            }
        });
        base.OnInitializeViewModel();
    }

    #endregion
    public void AddProperties(InspectableObjectBuilder builder, ControlViewModel controlViewModel)
    {
    }

    #region Context Menu Items

    /// <summary>
    /// The last-row test uses the resource row count, so with 3 rows index 2 cannot move down.
    /// </summary>
    private bool CanMoveDown()
    {
        var rows = GetAncestorViewModel<GridSettingsViewModel>().Resource.Rows;
        if (_index == rows.Count - 1) return false;

        return true;
    }

    private bool CanMoveUp()
    {
        if (_index == 0) return false;

        return true;
    }

    /// <summary>
    /// Inserts an "Auto" row at this row's position. The row is appended to both the tree children
    /// and Resource.Rows, with the old count as its index, then moved up one step at a time,
    /// pushing this row and every later row down by one. With 4 rows and an insert on row 1, the
    /// new row starts at index 4 and takes three MoveUp steps (4→3→2→1). Each step also swaps the
    /// controls of the displaced row down with it.
    /// </summary>
    private void InsertRow()
    {
        var parentRows = GetParentViewModel<CollectionViewModel<GridRowViewModel>>().GetParentViewModel<GridSettingsViewModel>();
        var insertedRowIndex = _index;

        var newRow = new GridRowViewModel("Auto", parentRows.Resource.Rows.Count);
        parentRows.GridRows.Children.Add(newRow);
        parentRows.Resource.Rows.Add(newRow.Height);

        //Moves row to same as current index
        while (newRow.Index != insertedRowIndex) newRow.MoveUp();
        
    }

    /// <summary>
    /// Swaps this row with the one above. The height string is removed and re-inserted one slot
    /// earlier in Resource.Rows, and the tree child moves one slot earlier. The neighbour now at
    /// initialIndex gets its _index raised and its label renamed. Moving index 2 up leaves this row
    /// at 1 ("Row 2") and the former row 1 at 2 ("Row 3"). It needs _index &gt; 0, as CanMoveUp
    /// ensures.
    /// </summary>
    private void MoveUp()
    {
        var parentRows = GetParentViewModel<CollectionViewModel<GridRowViewModel>>();
        var parentDefinitionValues = parentRows.GetParentViewModel<GridSettingsViewModel>().Resource.Rows;
        var initialIndex = _index;
        //Update row control
        _index--;

        //Update resource
        parentDefinitionValues.RemoveAt(initialIndex);
        parentDefinitionValues.Insert(initialIndex - 1, _gridRow);
        
        //Updates the children UI to be in order
        parentRows.Children.Move(initialIndex, initialIndex - 1);
        SwapRowControls(initialIndex + 1, initialIndex); //+1 because the row height is offset by 1 for the grid

        ((GridRowViewModel)parentRows.Children[initialIndex]).DisplayName = $"Row {initialIndex + 1}"; //UI update
        ((GridRowViewModel)parentRows.Children[initialIndex])._index++;
        DisplayName = $"Row {_index + 1}"; //UI update
    }

    /// <summary>
    /// Mirror of MoveUp: this row moves one slot later and the neighbour landing at initialIndex
    /// has its _index lowered. It needs an entry at initialIndex + 1, as CanMoveDown ensures.
    /// </summary>
    private void MoveDown()
    {
        var parentRows = GetParentViewModel<CollectionViewModel<GridRowViewModel>>();
        var parentDefinitionValues = parentRows.GetParentViewModel<GridSettingsViewModel>().Resource.Rows;
        var initialIndex = _index;
        //Update row control
        _index++;

        //Update resource
        parentDefinitionValues.RemoveAt(initialIndex);
        parentDefinitionValues.Insert(initialIndex + 1, _gridRow);

        //Updates the children UI to be in order
        parentRows.Children.Move(initialIndex, initialIndex + 1);
        SwapRowControls(initialIndex + 1, initialIndex + 2); //+1 because the row height is offset by 1 for the grid

        ((GridRowViewModel)parentRows.Children[initialIndex]).DisplayName = $"Row {initialIndex + 1}"; //UI update
        ((GridRowViewModel)parentRows.Children[initialIndex])._index--;
        DisplayName = $"Row {_index + 1}"; //UI update
    }

    /// <summary>
    /// Updates any control that has a gridRow value matching the from or to value. We do this to keep the same control(s) in the same relative position
    /// when being moved up or down.
    /// </summary>
    private void SwapRowControls(int fromRow, int toRow)
    {
        // Both sets are taken with ToArray before any change, so a control moved into toRow by the
        // first loop is not picked up and moved back by the second.
        var resourceViewModel = GetAncestorViewModel<ControlViewModel>();
        var fromRowChildren = resourceViewModel.Controls.Where(c => c.GridRow == fromRow).ToArray();
        var toRowChildren = resourceViewModel.Controls.Where(c => c.GridRow == toRow).ToArray();

        //Including the context here so when the object is swapped it doesn't try to sort or send a notification that it is dirty
        using (new SwapGridSeriesContext())
        {
            foreach (var control in fromRowChildren)
                control.GridRow = toRow;

            foreach (var control in toRowChildren)
                control.GridRow = fromRow;
        }

        // One Children notification is raised after the context ends, so the control list
        // refreshes once for all swapped controls.
        resourceViewModel.Controls.NotifyOfPropertyChange("Children");
    }

    /// <summary>
    /// Removes the resource entry and tree child at _index, marks the Rows collection dirty and
    /// renumbers every following row. Removing index 1 of four rows turns old indexes 2 and 3 into
    /// 1 and 2 ("Row 2", "Row 3"). With the lists in step, the loop bound referenceList.Count
    /// equals the remaining child count.
    /// </summary>
    private void Remove()
    {
        var parentRows = GetParentViewModel<CollectionViewModel<GridRowViewModel>>();
        var referenceList = parentRows.GetParentViewModel<GridSettingsViewModel>().Resource.Rows;

        referenceList.RemoveAt(_index);
        parentRows.Children.RemoveAt(_index);
        parentRows.IsDirty = true;

        //Update indexes and name (also for the UI)
        for (int r = _index; r < referenceList.Count; r++)
        {
            ((GridRowViewModel)parentRows.Children[r])._index = r;
            ((GridRowViewModel)parentRows.Children[r]).DisplayName = $"Row {r + 1}"; //UI update
        }

    }

    #endregion

}

/// <summary>
/// Settings node for a grid control. Both child collections are unsorted, so their order is the
/// definition order that the row indexes depend on.
/// </summary>
public sealed class GridSettingsViewModel : SettingsViewModel<GridControlSettings>
{
    [ReadOnly(true)]
    public override string Name
    {
        get => "Grid Settings";
        set { }
    }

    public CollectionViewModel<GridColumnViewModel> GridColumns { get; private set; } = null!;

    public CollectionViewModel<GridRowViewModel> GridRows { get; private set; } = null!;

    /// <summary>
    /// Columns are wrapped by a resource collection built from Resource.Columns with a factory,
    /// while Rows is a plain collection whose height strings are kept in sync by the row nodes
    /// themselves.
    /// </summary>
    public GridSettingsViewModel(GridControlSettings gridSettings) : base(gridSettings)
    {
        //Columns
        GridColumns = new ResourceCollectionViewModel<GridColumnViewModel, GridColumn>("Column.png", Resource.Columns, c => new GridColumnViewModel(c))
        {
            DisplayName = "Columns",
            IsSortedCollection = false,
        };
        GridColumns.TreeMenuItems.Add(new TreeItemMenuViewModel() { Label = "Add Column...", ExecuteAction = AddColumn });
        Children.Add(GridColumns);

        //Rows
        GridRows = new CollectionViewModel<GridRowViewModel>("Row.png")
        {
            DisplayName = "Rows",
            IsSortedCollection = false,
        };
        GridRows.TreeMenuItems.Add(new TreeItemMenuViewModel() { Label = "Add Row...", ExecuteAction = AddRow });
        Children.Add(GridRows);

        // Each node gets its list position as its index, so node r shows "Row r+1".
        for (int r = 0; r < gridSettings.Rows.Count; r++)
        {
            GridRows.Children.Add(new GridRowViewModel(gridSettings.Rows[r], r));
        }

    }

    /// <summary>
    /// Rebuilds Resource.Rows from each row node's Height in node order; this is how a height edit
    /// reaches the resource.
    /// </summary>
    public void UpdateRows()
    {
        Resource.Rows.Clear();
        Resource.Rows.AddRange(GridRows.Select(r => r.Height));
    }

    #region Protected Functions

    protected override void OnInitializeViewModel()
    {
        base.OnInitializeViewModel();
    }

    protected override void OnUninitializeViewModel()
    {
        base.OnUninitializeViewModel();
    }

    #endregion

    #region Options menu commands

    /// <summary>
    /// The new index is the count read before the entry is added, so with 3 rows the new row
    /// becomes index 3, "Row 4", matching its slot in both lists.
    /// </summary>
    private void AddRow()
    {
        var newRow = new GridRowViewModel("Auto", Resource.Rows.Count);

        Resource.Rows.Add(newRow.Height);
        GridRows.Children.Add(newRow);
    }

    /// <summary>
    /// Adds a new GridColumn node with its width set to "Auto".
    /// </summary>
    private void AddColumn()
    {
        GridColumns.Children.Add(new GridColumnViewModel(new GridColumn()) { Width = "Auto" });
    }
    #endregion
}
