/*
 * Code-behind for the information bar user control; the constructor only loads its XAML-defined
 * content.
 */
using System.Windows.Controls;

namespace alnevan.resourcebuilder.kBuilder.Shell.Information
{
    public partial class InformationBarView : UserControl
    {
        #region Constructors

        public InformationBarView()
        {
            this.InitializeComponent();
        }

        #endregion
    }
}
