/*
 * Hosts the script editor and keeps a stack of popups used to drill into object and property
 * models, with TopPopup always at the bottom. Clicking an object or property toggle button pushes
 * a new popup placed beside that button and disables the button until the popup closes. A mouse
 * press anywhere in the main window closes the popups above TopPopup and closes TopPopup itself. A
 * press inside a popup closes only the popups stacked above it. The window-level handler is
 * attached on Loaded and detached on Unloaded.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Controls.Primitives;
using ICSharpCode.AvalonEdit;
using System.Collections.Generic;
using System;
using alnevan.galnelio.resourcebuilder.debug;

namespace alnevan.resourcebuilder.kBuilder.Project.App.Script
{
    public partial class ScriptView : UserControl, IScriptView
    {
        /// <summary>
        /// TopPopup is pushed in the constructor and never popped, so Count == 1 means only
        /// TopPopup is present.
        /// </summary>
        private Stack<Popup> _popups = new Stack<Popup>();

        public ScriptEditor ScriptEditor => Editor;

        public ScriptView()
        {
            InitializeComponent();
            _popups.Push(TopPopup);
            Loaded += ScriptView_Loaded;
            Unloaded += ScriptView_Unloaded;
        }

        private void ScriptView_Unloaded(object sender, RoutedEventArgs e)
        {
            if (Application.Current.MainWindow != null)
            {
                Application.Current.MainWindow.PreviewMouseDown -= new MouseButtonEventHandler(this.MainWindow_PreviewMouseDown);
            }
        }

        private void ScriptView_Loaded(object sender, RoutedEventArgs e)
        {
            if (Application.Current.MainWindow != null)
            {
                Application.Current.MainWindow.PreviewMouseDown += new MouseButtonEventHandler(this.MainWindow_PreviewMouseDown);
            }
        }

        private void MainWindow_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            this.OnPopupClosed(TopPopup, e);
            TopPopup.IsOpen = false;
        }

        private void Editor_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            var position = Editor.GetPositionFromPoint(e.GetPosition(Editor));
            if (position != null)
            {
                // GetPositionFromPoint returns null when the point is not over text; then the
                // caret stays where it was.
                Editor.TextArea.Caret.Position = position.Value;
            }
        }

        private void ShowPopup(FrameworkElement element, object dataContext)
        {
            // StaysOpen keeps WPF from closing the popup on outside clicks; closing is driven by
            // the mouse handlers here instead.
            var popup = new Popup() { StaysOpen = true };
            element.IsEnabled = false;
            popup.Placement = System.Windows.Controls.Primitives.PlacementMode.Left;
            popup.PlacementTarget = element;
            popup.DataContext = dataContext;
            var popupContent = new ContentControl() { Style = (Style)this.FindResource("CustomPopupContent"), Content = popup.DataContext };
            popup.Child = popupContent;
            popup.IsHitTestVisible = true;
            popup.PreviewMouseDown += Popup_MouseDown;
            popup.Closed += OnPopupClosed;
            _popups.Push(popup);
            popup.IsOpen = true;
            popup.ApplyTemplate();
            popup.HorizontalOffset = popup.ActualWidth;
        }

        private void ObjectModelToggleButton_Click(object sender, RoutedEventArgs e)
        {
            var button = (ToggleButton)sender;
            // Opens a popup listing the object's Properties beside the clicked button.
            ShowPopup(button, ((ObjectModel)button.DataContext).Properties);
        }

        private void PropertyModelToggleButton_Click(object sender, RoutedEventArgs e)
        {
            var button = (ToggleButton)sender;
            // Wraps the value in a one-element array, so the popup content receives a sequence, as
            // the Properties collection does in the object case.
            ShowPopup(button, new object[] { ((PropertyModel)button.DataContext).Value });
        }

        private void PopupClosed(Popup popup)
        {
            popup.Closed -= OnPopupClosed;
            popup.PreviewMouseDown -= Popup_MouseDown;
            // Re-enables and unchecks the toggle that opened the popup. The cast relies on
            // ShowPopup being called only with toggle buttons in this class.
            popup.PlacementTarget.IsEnabled = true;
            ((ToggleButton)popup.PlacementTarget).IsChecked = false;
        }
        
        private void OnPopupClosed(object sender, EventArgs e)
        {
            var popup = (Popup)sender;
            // TopPopup has no placement toggle to reset, so the cleanup is skipped for it.
            if (popup != TopPopup)
            {
                PopupClosed(popup);
            }

            if (_popups.Count == 1)
            {
                return;
            }

            Popup top;
            // Pops and closes entries until the closed popup itself is popped or only TopPopup
            // remains. Example: with [Top, A, B], closing A closes and pops B, then pops A,
            // leaving [Top].
            while (_popups.Count > 1 && (top = _popups.Pop()) != popup)
            {
                top.IsOpen = false;
            }
        }

        private void Popup_MouseDown(object sender, MouseButtonEventArgs e)
        {
            //Ignore the mouse down on a popup itself
            var popup = (Popup)sender;
            if (_popups.Count == 1)
            {
                //Ignore the TopPopup
                return;
            }

            do
            {
                // Example: a press inside A with [Top, A, B] cleans up, closes and pops B, then
                // finds A on top and keeps it open.
                var top = _popups.Peek();
                if (top == popup)
                {
                    break;
                }

                if (top.IsOpen)
                {
                    PopupClosed(top);
                    top.IsOpen = false;
                }

                _popups.Pop();
            } while (_popups.Count > 1);
        }
    }
}
