// Stand-in for Telerik's diagram shapes and connectors (Telerik.Windows.Controls.Diagrams and
// Telerik.Windows.Diagrams.Core): they keep position, bounds, selection and children for
// kBuilder's code; nothing is drawn.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls.Diagrams;

namespace Telerik.Windows.Diagrams.Core
{
    public interface IShape : IDiagramItem
    {
        Collection<RadDiagramConnector> Connectors { get; }

        Point Position { get; set; }

        Rect Bounds { get; }
    }

    public interface IContainerShape : IShape
    {
        IList<object> Children { get; }

        void RefreshBounds();
    }

    public class ConnectorCollection : Collection<RadDiagramConnector>
    {
    }

    public static class DiagramConstants
    {
        public static double ContainerMargin { get; set; } = 20;
    }
}

namespace Telerik.Windows.Controls.Diagrams
{
    using Telerik.Windows.Diagrams.Core;

    public class RadDiagramConnector : Control
    {
        public Point Offset { get; set; }

        public virtual Point CalculateRelativePosition(Size shapeSize)
        {
            return new Point(Offset.X * shapeSize.Width, Offset.Y * shapeSize.Height);
        }
    }

    public abstract class RadDiagramItem : ContentControl, IDiagramItem
    {
        private bool _isSelected;

        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                if (_isSelected != value)
                {
                    var old = _isSelected;
                    _isSelected = value;
                    OnIsSelectedChanged(old, value);
                }
            }
        }

        public int ZIndex
        {
            get => Panel.GetZIndex(this);
            set => Panel.SetZIndex(this, value);
        }

        protected virtual void OnIsSelectedChanged(bool oldValue, bool newValue)
        {
            IsSelectedChanged?.Invoke(this, System.EventArgs.Empty);
        }

        public event System.EventHandler IsSelectedChanged;
    }

    public abstract class RadDiagramShapeBase : RadDiagramItem, IShape
    {
        private Point _position;

        /// <summary>
        /// Starts empty, unlike Telerik's shapes, which by default carry the built-in Auto, Left,
        /// Top, Right and Bottom connectors.
        /// </summary>
        public Collection<RadDiagramConnector> Connectors { get; } = new Collection<RadDiagramConnector>();

        public Point Position
        {
            get => _position;
            set
            {
                _position = value;
                Canvas.SetLeft(this, value.X);
                Canvas.SetTop(this, value.Y);
            }
        }

        public Rect Bounds => new Rect(Position, new Size(double.IsNaN(Width) ? ActualWidth : Width, double.IsNaN(Height) ? ActualHeight : Height));

        public Rect ActualBounds => new Rect(Position, new Size(ActualWidth, ActualHeight));

        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            base.OnRenderSizeChanged(sizeInfo);
            OnSizeChanged(sizeInfo.NewSize, sizeInfo.PreviousSize);
        }

        protected virtual void OnSizeChanged(Size newSize, Size oldSize)
        {
            InvalidateArrange();
        }
    }

    public class RadDiagramShape : RadDiagramShapeBase
    {
    }

    public class RadDiagramContainerShape : RadDiagramShapeBase, IContainerShape
    {
        private bool _isCollapsed;

        public IList<object> Children { get; } = new List<object>();

        public Rect ContentBounds { get; set; }

        /// <summary>
        /// Collapsing only reruns RefreshBounds, which leaves Position where it was, and hides no
        /// children, unlike Telerik's container shape, which hides its items when collapsed.
        /// </summary>
        public bool IsCollapsed
        {
            get => _isCollapsed;
            set
            {
                if (_isCollapsed != value)
                {
                    var old = _isCollapsed;
                    _isCollapsed = value;
                    OnIsCollapsedChanged(value, old);
                }
            }
        }

        protected virtual bool IsDropPossible => true;

        protected virtual void OnIsCollapsedChanged(bool newValue, bool oldValue)
        {
            RefreshBounds();
        }

        protected virtual Rect CalculateContentBounds(Rect newShapeBounds)
        {
            return newShapeBounds;
        }

        protected virtual Rect CalculateShapeBounds(Rect contentBounds)
        {
            return contentBounds;
        }

        void IContainerShape.RefreshBounds()
        {
            RefreshBounds();
        }

        private void RefreshBounds()
        {
            ContentBounds = CalculateContentBounds(Bounds);
            var shapeBounds = CalculateShapeBounds(ContentBounds);
            Position = shapeBounds.Location;
        }
    }

    public class RadDiagramConnection : RadDiagramItem, ILink
    {
        public object Source { get; set; }

        public object Target { get; set; }
    }
}
