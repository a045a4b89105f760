/*
 * Defines a bindable field with three string settings: a markups path, a summary path and a
 * default entity definition name. Each is stored under a key of the same name and has a chainable
 * setter.
 */
namespace alnevan.galnelio.hub.definition.visual;

using System.ComponentModel;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

[Bindable(true)]
public class CalculationTemplateSelect : Field<CalculationTemplateSelect>
{
    public override string Type => Names.CalculationTemplateSelect;

    [Bindable(true)]
    [PathEditor]
    public string? MarkupsPath()
    {
        return Properties.String(Names.MarkupsPath);
    }

    public CalculationTemplateSelect MarkupsPath(string? path)
    {
        Properties.String(Names.MarkupsPath, path);

        return this;
    }

    [Bindable(true)]
    [PathEditor]
    public string? SummaryPath()
    {
        return Properties.String(Names.SummaryPath);
    }

    public CalculationTemplateSelect SummaryPath(string? path)
    {
        Properties.String(Names.SummaryPath, path);

        return this;
    }

    /// <summary>
    /// EntityDefEditor receives false and true here, unlike the true, true that AttributeTable
    /// passes for its entity definition name.
    /// </summary>
    [Bindable(true)]
    [EntityDefEditor(false, true)]
    public string DefaultEntityDef()
    {
        return Properties.String(Names.DefaultEntityDef);
    }

    public CalculationTemplateSelect DefaultEntityDef(string defaultEntityDef)
    {
        Properties.String(Names.DefaultEntityDef, defaultEntityDef);

        return this;
    }

    public CalculationTemplateSelect() : base(Names.CalculationTemplateSelect)
    {
    }

    public CalculationTemplateSelect(PropertyCollection properties) : base(properties)
    {
    }

    /// <summary>
    /// This key class is public, unlike the Names classes of the other visuals, so other code can
    /// refer to these key strings.
    /// </summary>
    public static class Names
    {
        public const string CalculationTemplateSelect = nameof(CalculationTemplateSelect);
        public const string MarkupsPath = nameof(MarkupsPath);
        public const string SummaryPath = nameof(SummaryPath);
        public const string DefaultEntityDef = nameof(DefaultEntityDef);
    }
}
