/*
 * Code-behind for the progress view; it only builds its components from XAML.
 */
namespace alnevan.resourcebuilder.kBuilder.Shell
{
    public partial class ProgressView
    {
        public ProgressView()
        {
            InitializeComponent();
        }
    }   
}
