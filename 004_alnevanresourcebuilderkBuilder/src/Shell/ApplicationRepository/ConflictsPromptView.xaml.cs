/*
 * Window code-behind that loads its markup and, while the window is disabled, swallows Alt+F4 so
 * that the keyboard cannot close it.
 */
using System.Windows;
using System.Windows.Input;
using MahApps.Metro.Controls;

namespace alnevan.resourcebuilder.kBuilder.Shell.ApplicationRepository
{
    /// <summary>
    /// Interaction logic for ConflictsPromptView.xaml
    /// </summary>
    public partial class ConflictsPromptView : MetroWindow
    {
        public ConflictsPromptView()
        {
            InitializeComponent();
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            // Reads the live keyboard state rather than e.Key, so the combination is caught
            // whichever key arrives last; marking the event handled keeps the default close from
            // running.
            if (!IsEnabled)
            {
                if (Keyboard.IsKeyDown(Key.LeftAlt) || Keyboard.IsKeyDown(Key.RightAlt))
                {
                    if (Keyboard.IsKeyDown(Key.F4))
                    {
                        e.Handled = true;
                    }
                }
            }
            base.OnPreviewKeyDown(e);
        }
    }
}
