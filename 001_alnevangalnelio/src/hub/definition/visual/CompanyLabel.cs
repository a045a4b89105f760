/*
 * Defines a bindable visual that shows a label for a path, with an optional CanView flag. The
 * label can come from three places: it can be set directly, copied from an applied data tag, or
 * built from the stored data-tag name when nothing else supplied it. The label is also passed
 * through the tokenizer for localisation.
 */
namespace alnevan.galnelio.hub.definition.visual;

using System;
using System.ComponentModel;
using alnevan.galnelio.app;
using alnevan.galnelio.entity;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using alnevan.galnelio.ui;

[Bindable(true)]
public class CompanyLabel : Visual<CompanyLabel>, ILabeled, IPathed
{
    public override string Type => Names.CompanyLabel;

    [Bindable(true)]
    [LabelEditor]
    public string? Label()
    {
        return Properties.String(Names.Label);
    }

    public CompanyLabel Label(string? label)
    {
        Properties.String(Names.Label, label);

        return this;
    }

    [Bindable(true)]
    [PathEditor]
    public string? Path()
    {
        return Properties.String(Names.Path);
    }

    public CompanyLabel Path(string path)
    {
        Properties.String(Names.Path, path);

        return this;
    }

    /// <summary>
    /// A path-setting entry point without the fluent return value; it just forwards to Path.
    /// </summary>
    public void SetPath(string path)
    {
        Path(path);
    }

    [Bindable(true)]
    public bool? CanView()
    {
        // No default is given, so the result stays null when the flag was never set.
        return Properties.BoolOrDefault(Names.CanView);
    }

    public CompanyLabel CanView(bool? canView)
    {
        Properties.Bool(Names.CanView, canView);

        return this;
    }

    private static class Names
    {
        public const string CompanyLabel = nameof(CompanyLabel);
        public const string Label = nameof(Label);
        public const string Path = nameof(Path);
        public const string CanView = nameof(CanView);
    }

    public CompanyLabel() : base(Names.CompanyLabel)
    {
    }

    public CompanyLabel(PropertyCollection properties) : base(properties)
    {
    }

    public override void ApplyDataTag(DataTag? dataTag)
    {
        base.ApplyDataTag(dataTag);

        if (dataTag != null)
        {
            // A supplied tag always replaces the current label.
            Label(dataTag.Label);
        }
        else if (string.IsNullOrEmpty(Label()) && !string.IsNullOrEmpty(DataTag()))
        {
            // For example, a missing label and a stored DataTag of Total give the label {Total}.
            // An existing label is never overwritten on this branch.
            Label("{" + DataTag() + "}");
        }
    }

    protected override void culturize(Func<string, string> tokenizer)
    {
        base.culturize(tokenizer);

        Label(tokenizer(Label()!));
    }

    public void Datatize(EntityDef entityDef, EntityDefAttribute entityDefAttribute, EntityDef entityDefAttributeEntityDef)
    {
    }
}
