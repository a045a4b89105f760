/*
 * Hooks the behavior's handlers to the grid's controls collection, its ControlViewModel and that
 * control's row and column settings, and unhooks them again. SubscribeToEvents stores each source
 * it hooks, and UnsubscribeFromEvents unhooks exactly those stored sources and clears them.
 */
namespace alnevan.resourcebuilder.kBuilder.Project.App.View.Control
{
    using alnevan.resourcebuilder.kBuilder.Core;
    using alnevan.resourcebuilder.kBuilder.Project.App.View.Control.Settings;

    /// <summary>
    /// The subscriptions the behavior keeps while its grid is shown: the bound controls, the grid
    /// control itself (a replaced Settings), its Controls collection, and the rows and columns of
    /// its grid settings. The sources are kept so that the same ones are left again.
    /// </summary>
    public partial class GridControlsBindingBehavior
    {
        /// <summary>
        /// Null whenever nothing is hooked to that source, which is how UnsubscribeFromEvents knows
        /// what to leave.
        /// </summary>
        private OwnerObservableCollection<IViewModel> _subscribedControls;
        private ControlViewModel _subscribedGridControl;
        private GridSettingsViewModel _subscribedGridSettings;

        private void SubscribeToEvents()
        {
            _subscribedControls = GetControls(_grid);
            if (_subscribedControls != null)
            {
                _subscribedControls.CollectionChanged += ContextControls_CollectionChanged;
            }

            // When the DataContext is not a ControlViewModel, only the controls collection gets
            // hooked.
            _subscribedGridControl = _grid.DataContext as ControlViewModel;
            if (_subscribedGridControl == null)
            {
                return;
            }

            _subscribedGridControl.PropertyChanged += OnGridControlPropertyChanged;
            if (_subscribedGridControl.Controls != null)
            {
                _subscribedGridControl.Controls.PropertyChanged += OnGridControlControlsPropertyChanged;
            }

            // Only a GridSettingsViewModel is hooked; its GridRows and GridColumns must not be
            // null.
            _subscribedGridSettings = _subscribedGridControl.Settings as GridSettingsViewModel;
            if (_subscribedGridSettings != null)
            {
                _subscribedGridSettings.GridRows.Children.CollectionChanged += OnRowsChanged;
                _subscribedGridSettings.GridColumns.Children.CollectionChanged += OnColumnsChanged;
            }
        }

        /// <summary>
        /// Each field is nulled after its handlers are removed, so a second call does nothing and
        /// cannot remove a handler twice.
        /// </summary>
        private void UnsubscribeFromEvents()
        {
            if (_subscribedControls != null)
            {
                _subscribedControls.CollectionChanged -= ContextControls_CollectionChanged;
                _subscribedControls = null;
            }

            if (_subscribedGridControl != null)
            {
                _subscribedGridControl.PropertyChanged -= OnGridControlPropertyChanged;
                // Controls is read again here rather than stored, so the collection that gets
                // unhooked is the one present at this call.
                if (_subscribedGridControl.Controls != null)
                {
                    _subscribedGridControl.Controls.PropertyChanged -= OnGridControlControlsPropertyChanged;
                }
                _subscribedGridControl = null;
            }

            if (_subscribedGridSettings != null)
            {
                _subscribedGridSettings.GridRows.Children.CollectionChanged -= OnRowsChanged;
                _subscribedGridSettings.GridColumns.Children.CollectionChanged -= OnColumnsChanged;
                _subscribedGridSettings = null;
            }
        }
    }
}
