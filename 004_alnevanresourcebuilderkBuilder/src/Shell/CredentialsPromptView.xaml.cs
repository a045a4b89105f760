/*
 * Code-behind for the credentials prompt view; it only builds its components from XAML.
 */
using alnevan.resourcebuilder.kBuilder.Controls;

namespace alnevan.resourcebuilder.kBuilder.Shell
{
    public partial class CredentialsPromptView
    {
        public CredentialsPromptView()
        {
            InitializeComponent();
        }
    }    
}
