/*
 * Builds the rows, columns and children of a WPF Grid from a collection of control view models
 * attached to it. Setting the attached Controls value on a Grid creates a behavior for that grid,
 * which lays out column and row definitions once, then fills the grid with one ControlView per
 * ControlViewModel, bound through Caliburn.Micro. Definitions come either from the grid's own
 * GridControlSettings, when its data context carries any rows or columns there, or are derived
 * from the controls' positions, sizes, alignments and types. Unloading and reloading the grid
 * swaps the event wiring off and on, and change handlers rebuild the children or the definitions.
 */
namespace alnevan.resourcebuilder.kBuilder.Project.App.View.Control
{
    using Caliburn.Micro;
    using alnevan.galnelio.ui;
    using alnevan.galnelio.threading;
    using alnevan.resourcebuilder.kBuilder.Core;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;

    public partial class GridControlsBindingBehavior
    {
        /// <summary>
        /// Attached property that carries the controls to show in a grid; every change of its value
        /// on an element goes through OnControlsPropertyChanged.
        /// </summary>
        public static readonly DependencyProperty ControlsProperty = DependencyProperty.RegisterAttached(
            "Controls",
            typeof(OwnerObservableCollection<IViewModel>),
            typeof(GridControlsBindingBehavior),
            new PropertyMetadata(OnControlsPropertyChanged));

        /// <summary>
        /// The grid this instance lays out; every handler reads the controls back from its attached
        /// property instead of keeping its own copy.
        /// </summary>
        private readonly Grid _grid;

        public GridControlsBindingBehavior(Grid grid)
        {
            this._grid = grid;
        }

        /// <summary>
        /// Sizing mode for a row or column: Percentage becomes a proportional star size, Stretch a
        /// 1* size, Exact a pixel size and Auto an auto size. Wildcard is only read from text and
        /// mapped to Stretch.
        /// </summary>
        public enum SizeType
        {
            Stretch = 0,
            Percentage = 1,
            Exact = 2,
            Auto = 3,
            Wildcard = 4
        }

        /// <summary>
        /// Sets the controls.
        /// </summary>
        /// <param name="dependencyObject">The dependency object.</param>
        /// <param name="controls">The controls.</param>
        public static void SetControls(DependencyObject dependencyObject, IEnumerable controls)
        {
            // WPF checks the value against the registered type, so it must be an
            // OwnerObservableCollection<IViewModel> even though the parameter accepts any
            // IEnumerable.
            dependencyObject.SetValue(ControlsProperty, controls);
        }

        /// <summary>
        /// Set by the first Transfer once it has built the column and row definitions; later
        /// transfers on this instance only rebuild the children.
        /// </summary>
        private bool IsGridLayoutCompleted
        {
            get;
            set;
        }

        public static OwnerObservableCollection<IViewModel> GetControls(DependencyObject dependencyObject)
        {
            return (OwnerObservableCollection<IViewModel>)dependencyObject.GetValue(ControlsProperty);
        }

        private static void OnControlsPropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            // Targets other than a Grid are ignored. Each change creates a fresh behavior whose
            // layout flag starts cleared, so its first transfer builds the definitions again.
            if (dependencyObject is Grid grid)
            {
                GridControlsBindingBehavior behavior = new GridControlsBindingBehavior(grid);
                behavior.Attach();
            }
        }

        private void Attach()
        {
            if (this._grid != null)
            {
                this._grid.Unloaded += this.OnGridUnloaded;
                // The first transfer runs before SubscribeToEvents, matching the unsubscribe,
                // transfer, subscribe order used when the collection changes.
                Transfer(this, this._grid, GetControls(this._grid), this._grid);
                this.SubscribeToEvents();
            }
        }

        /// <summary>
        /// Called when the grid is unloaded, thereby stale data can hang around until collected.
        /// </summary>
        /// <param name="sender">A grid.</param>
        /// <param name="e">The event args.</param>
        private void OnGridUnloaded(object sender, RoutedEventArgs e)
        {
            // Detaching on Unloaded stops the controls from keeping this behavior alive through
            // event handlers; the grid keeps only a Loaded handler to reattach.
            this._grid.Unloaded -= this.OnGridUnloaded;
            this._grid.Loaded += this.OnGridLoaded;
            this.UnsubscribeFromEvents();
        }

        private void OnGridLoaded(object sender, RoutedEventArgs e)
        {
            // Reloading only swaps the handlers back and resubscribes; the children built before
            // unloading are kept and no transfer runs here.
            this._grid.Loaded -= this.OnGridLoaded;
            this._grid.Unloaded += this.OnGridUnloaded;
            this.SubscribeToEvents();
        }

        private void ContextControls_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Any change to the controls collection rebuilds all children, while the definitions
            // stay as they are because the layout flag is already set. Subscriptions are dropped
            // before the rebuild and renewed after it.
            this.UnsubscribeFromEvents();
            Transfer(this, this._grid, GetControls(this._grid), this._grid);
            this.SubscribeToEvents();
        }

        private void OnGridControlPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a change of Settings is acted on, and it only renews the subscriptions;
            // children and definitions are not rebuilt here.
            if (e.PropertyName == "Settings")
            {
                this.UnsubscribeFromEvents();
                this.SubscribeToEvents();
            }
        }

        private void OnGridControlControlsPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Children changes are ignored while a SwapGridSeriesContext is current on this
            // thread.
            if (e.PropertyName == "Children" && ThreadContext<SwapGridSeriesContext>.Current is null)
            {
                Transfer(this, this._grid, GetControls(this._grid), this._grid);
            }
        }

        private void OnRowsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Rebuilds only the row definitions; existing children keep their row and span values.
            CreateRowDefinitions(this._grid, GetControls(this._grid));
        }

        private void OnColumnsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            CreateColumnDefinitions(this._grid, GetControls(this._grid));
        }

        public static void Transfer(GridControlsBindingBehavior behavior, FrameworkElement element, IEnumerable<IViewModel> source, Grid grid)
        {
            // A null source or grid leaves the grid untouched.
            if (source is null || grid is null)
            {
                return;
            }

            if (!behavior.IsGridLayoutCompleted)
            {
                CreateColumnDefinitions(grid, source);
                CreateRowDefinitions(grid, source);
                behavior.IsGridLayoutCompleted = true;
            }

            // Children are fully replaced on every call. Each source item is cast to
            // ControlViewModel, so an item of another type throws InvalidCastException.
            grid.Children.Clear();
            foreach (ControlViewModel controlViewModel in source)
            {
                ControlView controlView = new ControlView();
                // Model rows and columns are 1-based with 0 meaning unset: GridRow 3 gives grid
                // row 2, and both 0 and 1 give row 0. A span of 0 is treated as 1.
                controlView.SetValue(Grid.RowProperty, controlViewModel.GridRow == 0 ? 0 : controlViewModel.GridRow - 1);
                controlView.SetValue(Grid.ColumnProperty, controlViewModel.GridColumn == 0 ? 0 : controlViewModel.GridColumn - 1);
                controlView.SetValue(Grid.ColumnSpanProperty, controlViewModel.GridColumnSpan == 0 ? 1 : controlViewModel.GridColumnSpan);
                controlView.SetValue(Grid.RowSpanProperty, controlViewModel.GridRowSpan == 0 ? 1 : controlViewModel.GridRowSpan);
                ViewModelBinder.Bind(controlViewModel, controlView, null);

                grid.Children.Add(controlView);
            }
        }

        private static void CreateRowDefinitions(Grid grid, IEnumerable<IViewModel> controls)
        {
            // Definitions are cleared first, so each call replaces rather than appends.
            grid.RowDefinitions.Clear();

            ControlViewModel contextControl = grid.DataContext as ControlViewModel;
            if (contextControl is not null)
            {
                GridControlSettings gridControlSettings = contextControl.Resource.Settings as GridControlSettings;
                if (gridControlSettings is not null)
                {
                    // Any row or column in the settings switches both axes to the settings; if
                    // only columns are set, no row definitions are added and the grid keeps its
                    // single implicit row.
                    if (gridControlSettings.Rows.Count > 0 || gridControlSettings.Columns.Count > 0)
                    {
                        // Defined Rows
                        foreach (string row in gridControlSettings.Rows)
                        {
                            SizeType sizeType = SizeType.Stretch;
                            // Each entry is size text such as "40", "25%", "Auto" or "Wildcard",
                            // turned into a length by GetSizeValue and GetGridLength; an empty
                            // entry keeps Stretch and gives 1*.
                            double sizeValue = GetSizeValue(row, ref sizeType);
                            grid.RowDefinitions.Add(
                                new RowDefinition
                                {
                                    Height = GetGridLength(sizeValue, sizeType)
                                });
                        }

                        return;
                    }
                }
            }

            // Derived mode: the row count is the largest GridRow, so with controls in rows 1, 1
            // and 3 three definitions are made, and row 2, holding no controls, gets a 1* height.
            bool containsStretch = false;
            int numRows = 0;

            foreach (ControlViewModel control in controls)
            {
                if (control.GridRow > numRows)
                {
                    numRows = control.GridRow;
                }
            }

            for (int row = 0; row < numRows; row++)
            {
                // Controls are matched to rows by their resource's Position.Row, counted from 1
                // like GridRow.
                IEnumerable<ControlViewModel> rows = controls.Cast<ControlViewModel>().Where(control => control.Resource.Position.Row == row + 1);

                double maxHeight = 0;
                SizeType sizeType = SizeType.Stretch;
                if (rows.Any())
                {
                    // The tallest control sets the height: parsed height plus top and bottom
                    // margins, so height 30 with margins 5 and 5 gives 40. Non-numeric or zero
                    // heights count as 0.
                    maxHeight = rows.Max(control =>
                    {
                        double height = 0;
                        double.TryParse(control.Resource.Position.Size.Height, out height);
                        if (height != 0)
                        {
                            return double.Parse(control.Resource.Position.Size.Height) + control.Resource.Position.Margin.Top + control.Resource.Position.Margin.Bottom;
                        }

                        return 0;
                    });
                    sizeType = GetDefaultVerticalSizeTypeForGridControls(rows);
                    // Once a row stretches, later rows keep their own mode; if none has stretched
                    // by the last row and that row would be Auto, it is made Stretch so the rows
                    // fill the grid.
                    if (sizeType == SizeType.Stretch)
                    {
                        containsStretch = true;
                    }
                    else if (sizeType == SizeType.Auto && row == numRows - 1 && !containsStretch)
                    {
                        sizeType = SizeType.Stretch;
                    }
                }

                // With Exact chosen but a height of 0, as when the heights read "Auto",
                // GetGridLength falls back to an Auto row.
                grid.RowDefinitions.Add(
                    new RowDefinition()
                    {
                        Height = GetGridLength(maxHeight, sizeType)
                    });
            }
        }

        private static void CreateColumnDefinitions(Grid grid, IEnumerable<IViewModel> controls)
        {
            grid.ColumnDefinitions.Clear();
            ControlViewModel contextControl = grid.DataContext as ControlViewModel;
            if (contextControl is not null)
            {
                GridControlSettings gridControlSettings = contextControl.Resource.Settings as GridControlSettings;
                if (gridControlSettings is not null)
                {
                    // Same switch as for rows: if only rows are set in the settings, no column
                    // definitions are added.
                    if (gridControlSettings.Rows.Count > 0 || gridControlSettings.Columns.Count > 0)
                    {
                        // Defined Columns
                        foreach (GridColumn column in gridControlSettings.Columns)
                        {
                            SizeType sizeType = SizeType.Stretch;
                            double sizeValue = GetSizeValue(column.Position.Size.Width, ref sizeType);
                            grid.ColumnDefinitions.Add(
                                new ColumnDefinition()
                                {
                                    Width = GetGridLength(sizeValue, sizeType),
                                    MinWidth = column.MinWidth,
                                    MaxWidth = column.MaxWidth == 0u ? double.MaxValue : column.MaxWidth
                                });
                        }

                        return;
                    }
                }
            }

            bool containsStretch = false;
            int numColumns = 0;

            foreach (ControlViewModel control in controls)
            {
                if (control.GridColumn > numColumns)
                {
                    numColumns = control.GridColumn;
                }
            }

            // Mirrors the row logic, using GridColumn, Position.Column, width and left and right
            // margins.
            for (int column = 0; column < numColumns; column++)
            {
                IEnumerable<ControlViewModel> columns = controls.Cast<ControlViewModel>().Where(control => control.Resource.Position.Column == column + 1);

                double maxWidth = 0;
                SizeType sizeType = SizeType.Stretch;
                if (columns.Any())
                {
                    foreach (ControlViewModel control in columns)
                    {
                        double resourceWidth = 0;
                        double.TryParse(control.Resource.Position.Size.Width, out resourceWidth);
                        double width = resourceWidth == 0 ? 0 : resourceWidth + control.Resource.Position.Margin.Left + control.Resource.Position.Margin.Right;
                        if (width > maxWidth)
                        {
                            maxWidth = width;
                        }
                    }

                    sizeType = GetDefaultHorizontalSizeTypeForGridControls(columns);
                    if (sizeType == SizeType.Stretch)
                    {
                        containsStretch = true;
                    }
                    else if (sizeType == SizeType.Auto && column == numColumns - 1 && !containsStretch)
                    {
                        sizeType = SizeType.Stretch;
                    }
                }

                grid.ColumnDefinitions.Add(
                    new ColumnDefinition()
                    {
                        Width = GetGridLength(maxWidth, sizeType)
                    });
            }
        }

        private static SizeType GetDefaultVerticalSizeTypeForGridControls(IEnumerable<ControlViewModel> controls)
        {
            // A stretched control, or a DataGrid or Grid, makes the whole row stretch.
            if (controls.Any(control => control.Resource.Position.VerticalAlignment == alnevan.galnelio.ui.VerticalAlignment.Stretch  ||
                                        control.Type == "DataGrid" ||
                                        control.Type == "Grid"))
            {
                return SizeType.Stretch;
            }

            bool containsHeight = controls.Any(control => control.Resource.Position.Size.Height?.Length > 0);

            // Exact needs at least one non-empty height and no empty one; null heights count as
            // neither, so heights "20" and null give Exact, while "20" and "" give Auto.
            if (containsHeight && controls.Any(control => control.Resource.Position.Size.Height?.Length == 0) == false)
            {
                return SizeType.Exact;
            }

            return SizeType.Auto;
        }

        private static SizeType GetDefaultHorizontalSizeTypeForGridControls(IEnumerable<ControlViewModel> controls)
        {
            // A lone control whose width is exactly "Auto", compared with case, keeps its column
            // Auto even if it is stretched or a DataGrid.
            if (controls.Count() == 1)
            {
                if (controls.First().Resource.Position.Size.Width == SizeType.Auto.ToString())
                {
                    return SizeType.Auto;
                }
            }

            // Unlike rows, a Grid control does not by itself make a column stretch.
            if (controls.Any(control => control.Resource.Position.HorizontalAlignment == alnevan.galnelio.ui.HorizontalAlignment.Stretch) ||
                controls.Any(control => control.Type == "DataGrid"))
            {
                return SizeType.Stretch;
            }

            bool containsWidth = controls.Any(control => control.Resource.Position.Size.Width?.Length > 0);

            if (containsWidth && controls.Any(control => control.Resource.Position.Size.Width?.Length == 0) == false)
            {
                return SizeType.Exact;
            }

            return SizeType.Auto;
        }

        private static GridLength GetGridLength(double value, SizeType sizeType)
        {
            // A positive value wins over the mode: Percentage gives a star of that fraction, so
            // 0.25 gives 0.25*, and any other mode gives that many pixels. Without a value,
            // Stretch gives 1* and every other mode Auto.
            if (value > 0)
            {
                if (sizeType == SizeType.Percentage)
                {
                    return new GridLength(value, GridUnitType.Star);
                }

                return new GridLength(value);
            }

            if (sizeType == SizeType.Stretch)
            {
                return new GridLength(1, GridUnitType.Star);
            }

            return new GridLength(1, GridUnitType.Auto);
        }

        private static double GetSizeValue(string value, ref SizeType sizeType)
        {
            // Null or empty text returns 0 and leaves sizeType as the caller set it; sizeType
            // changes only when the text matches a known form.
            double doubleValue = 0;
            if (!string.IsNullOrEmpty(value))
            {
                // The "auto" match ignores case.
                if (value.ToLower() == SizeType.Auto.ToString().ToLower())
                {
                    sizeType = SizeType.Auto;
                }

                if (value.ToLower() == SizeType.Stretch.ToString() ||
                    value.ToLower() == SizeType.Wildcard.ToString().ToLower())
                {
                    sizeType = SizeType.Stretch;
                }

                // Percentages become fractions: "25%" gives 0.25 as Percentage, while "100%" gives
                // Stretch with value 0, which becomes 1*. Star sizes only weigh against each
                // other, so "25%" and "75%" split the space one to three. Non-numeric text before
                // the sign makes double.Parse throw FormatException.
                if (value.Contains("%"))
                {
                    double percentage = double.Parse(value.Replace("%", string.Empty)) * .01;
                    if (percentage == 1)
                    {
                        sizeType = SizeType.Stretch;
                    }
                    else
                    {
                        doubleValue = percentage;
                        sizeType = SizeType.Percentage;
                    }
                }
                else
                {
                    // Plain numbers become Exact pixel sizes; unparseable text leaves the value at
                    // 0 and the mode as set above, so "Auto" stays Auto.
                    if (double.TryParse(value, out doubleValue))
                    {
                        sizeType = SizeType.Exact;
                    }
                }
            }

            return doubleValue;
        }
    }
}
