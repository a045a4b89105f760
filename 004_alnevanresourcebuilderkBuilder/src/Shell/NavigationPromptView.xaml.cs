/*
 * Code-behind for the navigation prompt view; it only builds its components from XAML.
 */
namespace alnevan.resourcebuilder.kBuilder.Shell
{
    public partial class NavigationPromptView
    {
        public NavigationPromptView()
        {
            InitializeComponent();
        }

    }
}
