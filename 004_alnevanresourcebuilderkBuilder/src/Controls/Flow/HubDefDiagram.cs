/*
 * Diagram that creates its own shapes: container items get a StepShape, other items an
 * OutputShape, and an item that already is a StepShape serves as its own container. The
 * constructor zeroes the static container margin.
 */
using Telerik.Windows.Controls;
using Telerik.Windows.Diagrams.Core;
namespace alnevan.resourcebuilder.kBuilder.Controls.Flow
{
    public sealed class HubDefDiagram : RadDiagram
    {
        public HubDefDiagram()
        {
            DiagramConstants.ContainerMargin = 0;
        }

        protected override IContainerShape GetShapeContainerForItemOverride(IContainerItem item)
        {
            return new StepShape();
        }

        protected override IShape GetShapeContainerForItemOverride(object item)
        {
            return new OutputShape();
        }

        protected override bool IsItemItsOwnShapeContainerOverride(object item)
        {
            return item is StepShape;
        }

        public override void Paste()
        {
            base.Paste();

        }
    }
}
