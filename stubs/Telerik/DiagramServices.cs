// Stand-in for Telerik's diagram services and settings: only the members kBuilder calls.
// Routing and layout are drawing: they keep their settings and do nothing.
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Diagrams;

namespace Telerik.Windows.Diagrams.Core
{
    public interface IRouter
    {
    }

    public class RoutingService
    {
        public IRouter Router { get; set; }

        public IRouter FreeRouter { get; set; }
    }

    public class AStarRouter : IRouter
    {
        public AStarRouter(RadDiagram diagram)
        {
            Diagram = diagram;
        }

        public RadDiagram Diagram { get; }

        public bool WallOptimization { get; set; }
    }

    public enum LayoutType
    {
        Sugiyama,
        Tree
    }

    public enum TreeLayoutType
    {
        Undefined,
        TreeDown,
        TreeUp,
        TreeLeft,
        TreeRight
    }

    public class TreeLayoutSettings
    {
        public TreeLayoutType TreeLayoutType { get; set; }

        public bool LayoutContainerChildren { get; set; }
    }

    public enum ManipulationPointType
    {
        Source,
        Target
    }

    public class ManipulationPoint
    {
        public ManipulationPointType Type { get; set; }
    }

    public class DiagramContainerGenerator
    {
        private readonly Dictionary<object, object> _containers = new Dictionary<object, object>();

        public object ContainerFromItem(object item)
        {
            return item != null && _containers.TryGetValue(item, out var container) ? container : null;
        }

        internal void Add(object item, object container)
        {
            _containers[item] = container;
        }

        internal void Remove(object item)
        {
            _containers.Remove(item);
        }

        internal void Clear()
        {
            _containers.Clear();
        }
    }
}

namespace Telerik.Windows.Controls.Diagrams
{
    using Telerik.Windows.Diagrams.Core;

    public class ManipulationRoutedEventArgs : RoutedEventArgs
    {
        public ManipulationRoutedEventArgs(RoutedEvent routedEvent, RadDiagramConnection connection, IShape shape, ManipulationPoint point, Point currentPosition)
            : base(routedEvent)
        {
            Connection = connection;
            Shape = shape;
            ManipulationPoint = point;
            CurrentPosition = currentPosition;
        }

        public RadDiagramConnection Connection { get; }

        public IShape Shape { get; }

        public ManipulationPoint ManipulationPoint { get; }

        public Point CurrentPosition { get; }
    }
}

namespace Telerik.Windows.Controls
{
    public class VisualStudio2013Palette
    {
        public enum ColorVariation
        {
            Light,
            Dark,
            Blue
        }

        public static VisualStudio2013Palette Palette { get; } = new VisualStudio2013Palette();

        public static ColorVariation CurrentVariation { get; private set; } = ColorVariation.Light;

        public Color MainColor { get; set; }

        public Color PrimaryColor { get; set; }

        /// <summary>
        /// Only records the variation: MainColor, PrimaryColor and the rest keep whatever was set,
        /// whereas Telerik's LoadPreset loads that variation's colours into the palette.
        /// </summary>
        public static void LoadPreset(ColorVariation variation)
        {
            CurrentVariation = variation;
        }
    }
}
