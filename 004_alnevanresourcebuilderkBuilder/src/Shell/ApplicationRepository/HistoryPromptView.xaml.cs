/*
 * A window that swallows Alt+F4 while it is disabled. Ctrl+C copies the history through its data
 * context, and clicked hyperlinks open in the system's default handler.
 */
using System;
using MahApps.Metro.Controls;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Diagnostics;

namespace alnevan.resourcebuilder.kBuilder.Shell.ApplicationRepository
{
	/// <summary>
	/// Interaction logic for HistoryPromptView.xaml
	/// </summary>
	public partial class HistoryPromptView : MetroWindow
    {
        public HistoryPromptView()
        {
            this.InitializeComponent();
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            // Key state is read from the keyboard, not from the event, so each combination is
            // checked as currently held.
            if (this.IsEnabled == false)
            {
                if (Keyboard.IsKeyDown(Key.LeftAlt) || Keyboard.IsKeyDown(Key.RightAlt))
                {
                    if (Keyboard.IsKeyDown(Key.F4))
                    {
                        e.Handled = true;
                    }
                }
            }

            if (Keyboard.IsKeyDown(Key.C))
            {
                if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
                {
                    e.Handled = true;
                    // If the data context is another type, the key press is still marked handled
                    // but nothing is copied.
                    var vm = this.DataContext as HistoryPromptViewModel;
                    vm?.CopyHistoryToClipboard();
                }
            }

            base.OnPreviewKeyDown(e);
        }

        private void Hyperlink_RequestNavigate(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
		{
			// Shell execution passes the URI to its registered handler, such as a browser, instead
			// of starting it as a program.
			Process.Start(new ProcessStartInfo(e.Uri.ToString()) { UseShellExecute = true });
			e.Handled = true;
		}
    }
}
