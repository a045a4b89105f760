/*
 * Draws a hub step as a container shape with command and event children stacked in rows under a
 * header. Its position comes from the view model's point. Its width only grows, fed by the
 * measured name, the commands grid and the children. Computing shape bounds also lays out the
 * children, but only after the shape has loaded, and collapsing hides them and refreshes the
 * bounds.
 */
using Telerik.Windows.Controls;
using Telerik.Windows.Diagrams.Core;
using System.Windows.Media;
using System.Windows;
using System.Globalization;
using System.Linq;
using System.Windows.Controls;
using Telerik.Windows.Controls.Diagrams;
namespace alnevan.resourcebuilder.kBuilder.Controls.Flow
{
    public sealed class StepShape : RadDiagramContainerShape
    {
        /// <summary>
        /// Set by the Loaded handler; child layout is skipped until then.
        /// </summary>
        private bool _isLoaded;
        private bool _isCollapsed;
        private Grid _commandsGrid;
        private Grid _eventsGrid;
        public Project.App.HubDef.Step.StepViewModel ViewModel => (Project.App.HubDef.Step.StepViewModel)DataContext;
        /// <summary>
        /// Nothing can be dropped into this container.
        /// </summary>
        protected override bool IsDropPossible => false;

        /// <summary>
        /// Starts at 140 and every update takes a maximum, so it never shrinks.
        /// </summary>
        private double _calculatedWidth = 140;

        public StepShape()
        {
            Loaded += StepShape_Loaded;
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            _commandsGrid = GetTemplateChild("CommandsGrid") as Grid;
            _eventsGrid = GetTemplateChild("EventsGrid") as Grid;
            // Fits the name measured in Segoe UI at size 14 plus 50 of padding: a name 120 wide
            // gives 170, one 70 wide leaves 140. Needs a step view model as DataContext and both
            // grid template parts at this point.
            _calculatedWidth = System.Math.Max(_calculatedWidth, MeasureString(ViewModel.Name).Width + 40 + 10);
            _calculatedWidth = System.Math.Max(_calculatedWidth, _commandsGrid.ActualWidth);
        }

        protected override void OnIsSelectedChanged(bool oldValue, bool newValue)
        {
            if (newValue)
            {
                ViewModel.TreeIsSelected = true;
            }
            base.OnIsSelectedChanged(oldValue, newValue);
        }

        protected override void OnIsCollapsedChanged(bool newValue, bool oldValue)
        {
            _isCollapsed = newValue;
            base.OnIsCollapsedChanged(newValue, oldValue);
            // Replaces the stored content bounds with a 1x1 placeholder, then asks the container
            // to refresh its bounds for the new collapsed state.
            ContentBounds = new Rect(0, 0, 1, 1);
            ((IContainerShape)this).RefreshBounds();
        }

        protected override Rect CalculateContentBounds(Rect newShapeBounds)
        {
            if (ViewModel == null)
            {
                return base.CalculateContentBounds(newShapeBounds);
            }

            Rect contentBounds = newShapeBounds;

            var commandChildrenCount = Children
                .OfType<OutputShape>()
                .Where(os => os.ViewModel is Project.App.HubDef.Step.Command.CommandViewModel).Count();

            var eventsChildrenCount = Children
                .OfType<OutputShape>()
                .Where(os => os.ViewModel is Project.App.HubDef.Step.OnEvent.OnEventViewModel).Count();

            _commandsGrid.Height = commandChildrenCount * 30;
            _eventsGrid.Height = eventsChildrenCount * 30;

            // Each child adds a 30-pixel row under a 48-pixel header: 2 commands and 1 event give
            // grids of 60 and 30 and a height of 138.
            contentBounds.Height = 48 + (commandChildrenCount + eventsChildrenCount) * 30;
            // Position comes from the view model, not the incoming bounds.
            contentBounds.Location = ViewModel.Point;
            contentBounds.Width = _calculatedWidth;
            return contentBounds;
        }

        protected override Rect CalculateShapeBounds(Rect contentBounds)
        {
            var shapeBounds = base.CalculateShapeBounds(contentBounds);
            if (ViewModel == null)
            {
                return shapeBounds;
            }

            shapeBounds.Location = ViewModel.Point;
            shapeBounds.Width = _calculatedWidth;
            // Children are repositioned whenever shape bounds are computed.
            UpdateChildrenPositions();
            return shapeBounds;
        }

        protected override void OnSizeChanged(Size newSize, Size oldSize)
        {
            base.OnSizeChanged(newSize, oldSize);
            // Output children stretch to the step's current width.
            foreach (var child in Children)
            {
                if (child is OutputShape output)
                {
                    output.Width = ActualWidth;
                }
            }
        }

        private void UpdateChildrenPositions()
        {
            if (!_isLoaded)
            {
                return;
            }

            // Commands start 64 below the step's point, 30 apart, and events follow after a 24
            // gap. With 2 commands these sit at 64 and 94, and the first event at 148.
            var currentCommandsOffset = 64d;

            foreach (var child in Children
                .OfType<OutputShape>()
                .Where(os => os.ViewModel is Project.App.HubDef.Step.Command.CommandViewModel))
            {
                // Collapsing hides children rather than removing them.
                child.Visibility = IsCollapsed ? Visibility.Collapsed : Visibility.Visible;
                child.Position = new Point(ViewModel.Point.X, ViewModel.Point.Y + currentCommandsOffset);
                // A wider child widens the step at the next bounds calculation.
                _calculatedWidth = System.Math.Max(_calculatedWidth, child.ActualWidth);
                currentCommandsOffset += 30;
            }

            var currentEventsOffset = currentCommandsOffset + 24;

            foreach (var child in Children
                .OfType<OutputShape>()
                .Where(os => os.ViewModel is Project.App.HubDef.Step.OnEvent.OnEventViewModel))
            {
                child.Visibility = IsCollapsed ? Visibility.Collapsed : Visibility.Visible;
                child.Position = new Point(ViewModel.Point.X, ViewModel.Point.Y + currentEventsOffset);
                _calculatedWidth = System.Math.Max(_calculatedWidth, child.ActualWidth);
                currentEventsOffset += 30;
            }
        }

        private void StepShape_Loaded(object sender, RoutedEventArgs e)
        {
            _isLoaded = true;
        }

        private System.Windows.Size MeasureString(string candidate)
        {
            var formattedText = new FormattedText(candidate, CultureInfo.CurrentCulture, System.Windows.FlowDirection.LeftToRight, new System.Windows.Media.Typeface(new System.Windows.Media.FontFamily("Segoe UI"), System.Windows.FontStyles.Normal, System.Windows.FontWeights.Normal, System.Windows.FontStretches.Normal), 14, System.Windows.Media.Brushes.Black, new System.Windows.Media.NumberSubstitution(), System.Windows.Media.TextFormattingMode.Display, VisualTreeHelper.GetDpi(this).PixelsPerDip);

            return new System.Windows.Size(formattedText.Width, formattedText.Height);
        }
    }
}
