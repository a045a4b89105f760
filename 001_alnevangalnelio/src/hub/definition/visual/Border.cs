/*
 * Describes a bindable border as four string settings: brush, thickness, background and corner
 * radius. Each is read and written under a key of the same name, with chainable setters. Values
 * are kept exactly as given; nothing here parses or checks the colour or thickness text.
 */
namespace alnevan.galnelio.hub.definition.visual;

using System.ComponentModel;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

[Bindable(true)]
public class Border : Propertied
{
    [Bindable(true)]
    [ColorEditor]
    public string Brush()
    {
        return Properties.String(Names.Brush);
    }

    public Border Brush(string brush)
    {
        Properties.String(Names.Brush, brush);

        return this;
    }

    [Bindable(true)]
    [ThicknessEditor]
    public string Thickness()
    {
        return Properties.String(Names.Thickness);
    }

    public Border Thickness(string thickness)
    {
        Properties.String(Names.Thickness, thickness);

        return this;
    }

    [Bindable(true)]
    [ColorEditor]
    public string Background()
    {
        return Properties.String(Names.Background);
    }

    public Border Background(string background)
    {
        Properties.String(Names.Background, background);

        return this;
    }

    /// <summary>
    /// Unlike the other three settings, this one carries no editor attribute.
    /// </summary>
    [Bindable(true)]
    public string CornerRadius()
    {
        return Properties.String(Names.CornerRadius);
    }

    public Border CornerRadius(string cornerRadius)
    {
        Properties.String(Names.CornerRadius, cornerRadius);

        return this;
    }

    /// <summary>
    /// New borders are created under the name Border, while the other constructor wraps an existing
    /// collection.
    /// </summary>
    public Border() : base(Names.Border)
    {
    }

    public Border(PropertyCollection properties) : base(properties)
    {
    }

    private static class Names
    {
        public const string Brush = nameof(Brush);
        public const string Thickness = nameof(Thickness);
        public const string Border = nameof(Border);
        public const string Background = nameof(Background);
        public const string CornerRadius = nameof(CornerRadius);
    }
}
