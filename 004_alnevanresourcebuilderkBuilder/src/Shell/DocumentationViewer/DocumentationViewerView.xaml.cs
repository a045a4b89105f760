namespace alnevan.resourcebuilder.kBuilder.Shell.DocumentationViewer
{
    /// <summary>
    /// Interaction logic for DocumentationViewerView.xaml
    /// </summary>
    public partial class DocumentationViewerView
    {
        /// <summary>
        /// Shows the summary of the selected documentation. It is bound by name to
        /// SelectedDocumentation_Summary.
        /// </summary>
        public DocumentationViewerView()
        {
            this.InitializeComponent();
        }
    }
}
