/*
 * Code-behind for the hub definition diagram, implementing IFlowDesigner so view models can query
 * node sizes and the last mouse position. It installs one A* router for routed and free
 * connections, tracks the mouse only while the view is loaded, and on load lays out unplaced
 * shapes and fits the view. Ending a connection drag either moves a step-to-directive link onto
 * another command or event, or creates a new connector node between two steps. Selecting items
 * raises selected container shapes above the rest.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Controls.Flow;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Directive;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Flow.Node;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Step.Command;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Step.OnEvent;
using Telerik.Windows.Controls;
using Telerik.Windows.Diagrams.Core;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Flow;
using Telerik.Windows.Controls.Diagrams;

namespace alnevan.resourcebuilder.kBuilder.Project.App.HubDef
{
    /// <summary>
    /// Interaction logic for HubDefView.xaml
    /// </summary>
    public partial class HubDefView : UserControl, IFlowDesigner
    {
        #region Private Attributes
        /// <summary>
        /// Updated on every preview mouse move relative to Diagram; it stays at (0,0) until the
        /// first move.
        /// </summary>
        Point _lastMousePosition;
        #endregion

        #region Constructor
        public HubDefView()
        {
            InitializeComponent();

            var router = new AStarRouter(this.Diagram)
            {
                WallOptimization = true
            };
            // The same router instance serves both routed and free connections.
            this.Diagram.RoutingService.Router = router;
            this.Diagram.RoutingService.FreeRouter = router;

            this.Loaded += FlowView_Loaded;
            this.Unloaded += FlowView_Unloaded;
        }
        #endregion

        #region Private Methods
        void FlowView_Unloaded(object sender, RoutedEventArgs e)
        {
            // Unhooking on unload pairs with hooking on load, so repeated load and unload cycles
            // do not stack handlers.
            Diagram.PreviewMouseMove -= Diagram_PreviewMouseMove;
        }

        void FlowView_Loaded(object sender, RoutedEventArgs e)
        {
            Diagram.PreviewMouseMove += Diagram_PreviewMouseMove;

            // Auto layout
            if(this.Diagram.Shapes.OfType<RadDiagramContainerShape>().All(s => s.Position.X == 0 && s.Position.Y == 0))
            {
                // Layout runs only when every container shape is still at (0,0), meaning none have
                // positions; with no container shapes All returns true, so it runs then too.
                var settings = new TreeLayoutSettings()
                {
                    TreeLayoutType = TreeLayoutType.Undefined,
                    LayoutContainerChildren = false
                };
                Diagram.LayoutAsync(LayoutType.Tree, settings);
            }

            // The fit runs on every load with a margin of 5 on each side, whether or not layout
            // ran.
            Diagram.AutoFitAsync(new Thickness(5));
        }

        void Diagram_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            this._lastMousePosition = Mouse.GetPosition(this.Diagram);
        }
        #endregion

        #region IFlowDesigner Members
        Size IFlowDesigner.GetNodeSize(ViewModel node)
        {
            // UpdateLayout forces measure and arrange so RenderSize reflects the node's current
            // content rather than an outdated size.
            var element = (UIElement)this.Diagram.ContainerGenerator.ContainerFromItem(node);
            element.UpdateLayout();
            return element.RenderSize;
        }

        Point IFlowDesigner.GetLastMousePosition()
        {
            // RadDiagram's non-public CalculateNewZoomPoint is looked up by reflection and applied
            // to the stored mouse position, and its result is returned.
            var methodInfo = typeof(RadDiagram).GetMethod("CalculateNewZoomPoint", BindingFlags.Instance | BindingFlags.NonPublic);
            return (Point) methodInfo.Invoke(this.Diagram, new object[] { _lastMousePosition });
        }
        #endregion

        #region Diagram Events
        private void Diagram_ConnectionManipulationCompleted(object sender, ManipulationRoutedEventArgs e)
        {
            // Only drags of the target end are handled; moving the source end is left to the
            // diagram's default behaviour.
            if (e.ManipulationPoint.Type != ManipulationPointType.Source)
            {
                if (e.Shape == null || e.Shape is not StepShape)
                {
                    // When the drop is not on a step shape, the step whose bounds contain the drop
                    // point becomes the target.
                    StepShape target = this.Diagram.Shapes.OfType<StepShape>().FirstOrDefault(s => s.ActualBounds.Contains(e.CurrentPosition));
                    if (target != null)
                    {
                        var dataSource = (IObservableGraphSource)this.Diagram.GraphSource;
                        var sourceNode = (ViewModel)((IDiagramItem)e.Connection.Source)?.Content;
                        var targetStep = (IViewModel)target.Content;

                        // No source node means the dragged connection is a step-to-directive link:
                        // its step is removed from its current parent and added to the Directives
                        // of a command or event view model.
                        if (sourceNode == null)
                        {
                            // Move step to directive
                            if (((IDiagramItem)e.Shape)?.Content is ViewModel viewModel)
                            {
                                StepToDirectiveViewModel cStep = (StepToDirectiveViewModel)((ConnectorNodeViewModel)((RadDiagramConnection)e.Connection).Content).Source;
                                cStep.ParentViewModel.Children.Remove(cStep);

                                switch (viewModel)
                                {
                                    case CommandViewModel cViewModel:
                                        cViewModel.Directives.Add(cStep);
                                        break;

                                    case OnEventViewModel cViewModel:
                                        cViewModel.Directives.Add(cStep);
                                        break;
                                }
                            }
                        }
                        else
                        {
                            // Otherwise a new connector from the source node to the target step is
                            // added both to the graph source and to the hub view model's children.
                            var cNode = new ConnectorNodeViewModel(sourceNode, null, targetStep);

                            var hubDefVM = (HubDefViewModel)this.DataContext;
                            dataSource.AddLink(cNode);
                            hubDefVM.Children.Add(cNode);
                        }
                    }
                }
                // The event is marked handled unless the drop landed on a StepShape, so the
                // diagram's default connection handling runs only for drops on a step.
                e.Handled = !(e.Shape is StepShape);
            }
        }

        private void Diagram_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Z-order is updated only when items were added to the selection: selected container
            // shapes get ZIndex 4 and all others 0.
            if (e.AddedItems.Count > 0)
            {
                foreach (RadDiagramContainerShape container in this.Diagram.Shapes.OfType<RadDiagramContainerShape>())
                {
                    if (container.IsSelected)
                    {
                        container.ZIndex = 4;
                    }
                    else
                    {
                        container.ZIndex = 0;
                    }
                }
            }
        }
        #endregion
    }
}
