using System.Windows;
using Telerik.Windows.Controls.Diagrams;
using System.Windows.Input;
namespace alnevan.resourcebuilder.kBuilder.Controls.Flow
{
    public sealed class PositionalConnector : RadDiagramConnector
    {
        /// <summary>
        /// Offset is returned unchanged, so the connector's position does not depend on the shape's
        /// size.
        /// </summary>
        public override Point CalculateRelativePosition(Size shapeSize)
        {
            return Offset;
        }

        /// <summary>
        /// The base handler is not called, so a press on the connector never reaches the diagram's
        /// own handling.
        /// </summary>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            // Do nothing to avoid a Crash when mouse drag connector in a zoomed window
        }
    }
}
