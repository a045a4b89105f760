/*
 * Code-behind for the Live Entity view; the constructor only loads the XAML-defined content
 * through InitializeComponent.
 */
using Caliburn.Micro;

using System.ComponentModel.Composition;
using System.Windows.Controls;

namespace alnevan.resourcebuilder.kBuilder.LiveEntity
{
    public partial class LiveEntityView : UserControl
    {
        public LiveEntityView()
        {
            InitializeComponent();
        }
    }
}
