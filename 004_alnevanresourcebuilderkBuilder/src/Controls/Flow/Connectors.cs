/*
 * Lets XAML give a diagram shape its connectors through the CustomConnectors attached property. On
 * each change the handler replaces the shape's connectors with new copies of the listed ones. Each
 * copy carries over offset, opacity and a normalized name, and keeps the PositionalConnector type
 * where the source has it.
 */
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls.Diagrams;
using Telerik.Windows.Diagrams.Core;
namespace alnevan.resourcebuilder.kBuilder.Controls.Flow
{
    public static class Connectors
    {
        public static readonly DependencyProperty CustomConnectorsProperty = DependencyProperty.RegisterAttached(
            "CustomConnectors",
            typeof(ConnectorCollection),
            typeof(Connectors),
            new PropertyMetadata(null, OnCustomConnectorsChanged));

        private static void OnCustomConnectorsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Non-shapes are ignored, and a null value leaves the existing connectors in place.
            if (d is IShape shape && e.NewValue != null)
            {
                // Clearing first makes the result exactly the listed set, never a merge.
                shape.Connectors.Clear();

                foreach (RadDiagramConnector connector in (ConnectorCollection)e.NewValue)
                {
                    string name = connector.Name;
                    
                    // Checks run in this order, case-sensitively, and the first match wins:
                    // TopLeftPort becomes Left because Left is tested before Top, and a name
                    // matching none keeps its text.
                    if (name.Contains("Auto"))
                    { name = "Auto"; }
                    else if (name.Contains("Left"))
                    { name = "Left"; }
                    else if (name.Contains("Right"))
                    { name = "Right"; }
                    else if (name.Contains("Top"))
                    { name = "Top"; }
                    else if (name.Contains("Bottom"))
                    { name = "Bottom"; }

                    // A positional copy keeps its position fixed at Offset whatever the shape
                    // size.
                    if (connector is PositionalConnector)
                    {
                        shape.Connectors.Add(new PositionalConnector()
                        {
                            Offset = connector.Offset,
                            Name = name,
                            Opacity = connector.Opacity
                        });
                    }
                    else
                    {
                        shape.Connectors.Add(new RadDiagramConnector()
                        {
                            Offset = connector.Offset,
                            Name = name,
                            Opacity = connector.Opacity
                        });
                    }
                }
            }
        }

        public static ConnectorCollection GetCustomConnectors(DependencyObject obj)
        {
            return (ConnectorCollection)obj.GetValue(CustomConnectorsProperty);
        }

        public static void SetCustomConnectors(DependencyObject obj, ConnectorCollection value)
        {
            obj.SetValue(CustomConnectorsProperty, value);
        }
    }
}
