/*
 * Diagram shape showing the resource view model held in its DataContext. Selecting it marks that
 * view model selected in the tree. A double-click opens it when the view model implements IPopup.
 */
using alnevan.resourcebuilder.kBuilder.Core;
using Telerik.Windows.Controls.Diagrams;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
namespace alnevan.resourcebuilder.kBuilder.Controls.Flow
{
    public class OutputShape : RadDiagramShapeBase
    {
        public ResourceViewModel ViewModel => (ResourceViewModel)DataContext;

        protected override void OnIsSelectedChanged(bool oldValue, bool newValue)
        {
            if (newValue)
            {
                ViewModel.TreeIsSelected = true;
            }
            base.OnIsSelectedChanged(oldValue, newValue);
        }

        protected override void OnMouseDoubleClick(MouseButtonEventArgs e)
        {
            if (ViewModel is IPopup popup)
            {
                popup.Open();
            }
            base.OnMouseDoubleClick(e);
        }
    }
}
