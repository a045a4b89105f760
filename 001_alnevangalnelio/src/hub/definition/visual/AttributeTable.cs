/*
 * Describes a bindable table visual whose settings are named entries in the inherited property
 * collection: labels, grid and row options, an entity definition name, a list query and several
 * paths. Each getter reads its key, and the overload of the same name writes it and returns the
 * instance so calls can be chained. Three of the values are display labels, and culturize passes
 * exactly those three through a tokenizer for localisation.
 */
namespace alnevan.galnelio.hub.definition.visual;

using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder.attribute;

[Bindable(true)]
public class AttributeTable : Visual<AttributeTable>, IBuild, ILabeled
{
    /// <summary>
    /// Key names for the property collection. Because each is built with nameof, every key equals
    /// the name of the accessor that uses it, so renaming an accessor also renames its stored key.
    /// </summary>
    private static class Names
    {
        public const string AttributeTable = nameof(AttributeTable);
        public const string Label = nameof(Label);
        public const string ShowGridLines = nameof(ShowGridLines);
        public const string IsFullRow = nameof(IsFullRow);
        public const string AttributeColumnLabel = nameof(AttributeColumnLabel);
        public const string RelatedAttributeColumnLabel = nameof(RelatedAttributeColumnLabel);
        public const string EntityDefName = nameof(EntityDefName);
        public const string ListQuery = nameof(ListQuery);
        public const string ListDefinitionPath = nameof(ListDefinitionPath);
        public const string AttributePath = nameof(AttributePath);
        public const string RelatedAttributePath = nameof(RelatedAttributePath);
    }

    public override string Type => nameof(AttributeTable);

    [Bindable(true)]
    [LabelEditor]
    public string Label()
    {
        return Properties.String(Names.Label);
    }

    public AttributeTable Label(string value)
    {
        Properties.String(Names.Label, value);

        return this;
    }

    [Bindable(true)]
    public bool ShowGridLines()
    {
        // A missing entry yields the false default, so the null-forgiving Value cannot fail here.
        // The same holds for IsFullRow.
        return Properties.BoolOrDefault(Names.ShowGridLines, defaultValue: false)!.Value;
    }

    public AttributeTable ShowGridLines(bool showGridLines)
    {
        Properties.Bool(Names.ShowGridLines, showGridLines);

        return this;
    }

    [Bindable(true)]
    public bool IsFullRow()
    {
        return Properties.BoolOrDefault(Names.IsFullRow, defaultValue: false)!.Value;
    }

    public AttributeTable IsFullRow(bool value)
    {
        Properties.Bool(Names.IsFullRow, value);

        return this;
    }

    [Bindable(true)]
    [LabelEditor]
    public string AttributeColumnLabel()
    {
        return Properties.String(Names.AttributeColumnLabel);
    }

    public AttributeTable AttributeColumnLabel(string value)
    {
        Properties.String(Names.AttributeColumnLabel, value);

        return this;
    }

    [Bindable(true)]
    [LabelEditor]
    public string RelatedAttributeColumnLabel()
    {
        return Properties.String(Names.RelatedAttributeColumnLabel);
    }

    public AttributeTable RelatedAttributeColumnLabel(string value)
    {
        Properties.String(Names.RelatedAttributeColumnLabel, value);

        return this;
    }

    [Bindable(true)]
    [EntityDefEditor(true, true)]
    public string EntityDefName()
    {
        return Properties.String(Names.EntityDefName);
    }

    public AttributeTable EntityDefName(string value)
    {
        Properties.String(Names.EntityDefName, value);

        return this;
    }

    [Bindable(true)]
    [PathEditor]
    public string ListDefinitionPath()
    {
        return Properties.String(Names.ListDefinitionPath);
    }

    public AttributeTable ListDefinitionPath(string value)
    {
        Properties.String(Names.ListDefinitionPath, value);

        return this;
    }

    [Bindable(true)]
    [QueryEditor]
    public string ListQuery()
    {
        return Properties.String(Names.ListQuery);
    }

    public AttributeTable ListQuery(string value)
    {
        Properties.String(Names.ListQuery, value);

        return this;
    }

    [Bindable(true)]
    [PathEditor]
    public string AttributePath()
    {
        return Properties.String(Names.AttributePath);
    }

    public AttributeTable AttributePath(string value)
    {
        Properties.String(Names.AttributePath, value);

        return this;
    }

    [Bindable(true)]
    [PathEditor]
    public string RelatedAttributePath()
    {
        return Properties.String(Names.RelatedAttributePath);
    }

    public AttributeTable RelatedAttributePath(string value)
    {
        Properties.String(Names.RelatedAttributePath, value);

        return this;
    }

    /// <summary>
    /// New instances are created under the type name, which matches the Type override. The second
    /// constructor wraps an existing property collection, such as one loaded from a stored
    /// definition.
    /// </summary>
    public AttributeTable() : base(nameof(AttributeTable))
    {
    }

    public AttributeTable(PropertyCollection properties) : base(properties)
    {
    }

    /// <summary>
    /// Only defers to the base, since this class keeps no cached wrappers that would need
    /// rebuilding from loaded properties.
    /// </summary>
    protected override void onPropertiesSet()
    {
        base.onPropertiesSet();
    }

    /// <summary>
    /// Explicit IBuild implementation with an empty body, so preparing this visual before a build
    /// changes nothing.
    /// </summary>
    void IBuild.Prepare()
    {
    }

    /// <summary>
    /// Rewrites the three label values in place through the tokenizer. The paths, query and entity
    /// definition name are not passed through, so only label text changes.
    /// </summary>
    protected override void culturize(Func<string, string> tokenizer)
    {
        Label(tokenizer(Label()));
        AttributeColumnLabel(tokenizer(AttributeColumnLabel()));
        RelatedAttributeColumnLabel(tokenizer(RelatedAttributeColumnLabel()));
    }
}
