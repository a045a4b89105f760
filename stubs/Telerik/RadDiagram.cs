// Stand-in for Telerik's RadDiagram: only the members kBuilder calls and its markup sets. It builds
// a shape for each item of its GraphSource through the container overrides and keeps them in
// Shapes; drawing, routing, layout and fitting do nothing.
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls.Diagrams;
using Telerik.Windows.Diagrams.Core;

namespace Telerik.Windows.Controls
{
    public class RadDiagram : Control
    {
        /// <summary>
        /// Neither routed event is ever raised in this stub, unlike Telerik's RadDiagram, which
        /// raises them when a connection drag ends or the selection changes.
        /// </summary>
        public static readonly RoutedEvent ConnectionManipulationCompletedEvent = EventManager.RegisterRoutedEvent(
            "ConnectionManipulationCompleted", RoutingStrategy.Bubble, typeof(System.EventHandler<ManipulationRoutedEventArgs>), typeof(RadDiagram));

        public static readonly RoutedEvent SelectionChangedEvent = EventManager.RegisterRoutedEvent(
            "SelectionChanged", RoutingStrategy.Bubble, typeof(SelectionChangedEventHandler), typeof(RadDiagram));

        public static readonly DependencyProperty GraphSourceProperty = DependencyProperty.Register(
            nameof(GraphSource), typeof(IGraphSource), typeof(RadDiagram), new PropertyMetadata(null, (d, e) => ((RadDiagram)d).OnGraphSourceChanged((IGraphSource)e.OldValue, (IGraphSource)e.NewValue)));

        private readonly List<IShape> _shapes = new List<IShape>();

        public RadDiagram()
        {
            ContainerGenerator = new DiagramContainerGenerator();
        }

        public event System.EventHandler<ManipulationRoutedEventArgs> ConnectionManipulationCompleted
        {
            add => AddHandler(ConnectionManipulationCompletedEvent, value);
            remove => RemoveHandler(ConnectionManipulationCompletedEvent, value);
        }

        public event SelectionChangedEventHandler SelectionChanged
        {
            add => AddHandler(SelectionChangedEvent, value);
            remove => RemoveHandler(SelectionChangedEvent, value);
        }

        public IGraphSource GraphSource
        {
            get => (IGraphSource)GetValue(GraphSourceProperty);
            set => SetValue(GraphSourceProperty, value);
        }

        public IEnumerable<IShape> Shapes => _shapes;

        public DiagramContainerGenerator ContainerGenerator { get; }

        public RoutingService RoutingService { get; } = new RoutingService();

        public Task LayoutAsync(LayoutType type, TreeLayoutSettings settings)
        {
            return Task.CompletedTask;
        }

        public Task AutoFitAsync(Thickness padding)
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// Reads the clipboard and discards what it gets, so nothing is pasted, unlike Telerik's
        /// Paste, which adds the copied items to the diagram.
        /// </summary>
        public virtual void Paste()
        {
            Clipboard.GetDataObject();
        }

        protected virtual IContainerShape GetShapeContainerForItemOverride(IContainerItem item)
        {
            return new RadDiagramContainerShape();
        }

        protected virtual IShape GetShapeContainerForItemOverride(object item)
        {
            return new RadDiagramShape();
        }

        protected virtual bool IsItemItsOwnShapeContainerOverride(object item)
        {
            return item is IShape;
        }

        private Point CalculateNewZoomPoint(Point point)
        {
            return point;
        }

        private void OnGraphSourceChanged(IGraphSource oldSource, IGraphSource newSource)
        {
            if (oldSource?.Items is INotifyCollectionChanged oldItems)
            {
                oldItems.CollectionChanged -= OnItemsChanged;
            }
            _shapes.Clear();
            ContainerGenerator.Clear();
            if (newSource == null)
            {
                return;
            }
            // Only Items become shapes; the source's Links never become connections here, unlike
            // Telerik's RadDiagram, which creates a connection for each link of its GraphSource.
            foreach (var item in newSource.Items)
            {
                AddShape(item);
            }
            if (newSource.Items is INotifyCollectionChanged newItems)
            {
                newItems.CollectionChanged += OnItemsChanged;
            }
        }

        private void OnItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                OnGraphSourceChanged(null, GraphSource);
                return;
            }
            foreach (var item in e.OldItems?.Cast<object>() ?? Enumerable.Empty<object>())
            {
                if (ContainerGenerator.ContainerFromItem(item) is IShape shape)
                {
                    _shapes.Remove(shape);
                    ContainerGenerator.Remove(item);
                }
            }
            foreach (var item in e.NewItems?.Cast<object>() ?? Enumerable.Empty<object>())
            {
                AddShape(item);
            }
        }

        private IShape AddShape(object item)
        {
            IShape shape;
            if (IsItemItsOwnShapeContainerOverride(item))
            {
                shape = (IShape)item;
            }
            else if (item is IContainerItem containerItem)
            {
                var container = GetShapeContainerForItemOverride(containerItem);
                foreach (var child in containerItem.Items)
                {
                    container.Children.Add(AddShape(child));
                }
                shape = container;
            }
            else
            {
                shape = GetShapeContainerForItemOverride(item);
            }
            if (shape is FrameworkElement element && !ReferenceEquals(shape, item))
            {
                element.DataContext = item;
                if (element is ContentControl content)
                {
                    content.Content = item;
                }
            }
            _shapes.Add(shape);
            ContainerGenerator.Add(item, shape);
            return shape;
        }
    }
}
