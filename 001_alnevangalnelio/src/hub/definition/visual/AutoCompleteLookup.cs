/*
 * Defines a bindable path-expression field for auto-complete lookups. It adds one setting, the
 * lookup list name, kept in the property collection under the List key.
 */
namespace alnevan.galnelio.hub.definition.visual;

using System.ComponentModel;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

[Bindable(true)]
public class AutoCompleteLookup : PathExpressionField<AutoCompleteLookup>
{
    public override string Type => Names.AutoCompleteLookup;

    [Bindable(true)]
    [LookupListEditor]
    public string? List()
    {
        return Properties.String(Names.List);
    }

    /// <summary>
    /// Writes the list name as given, including null, and returns this field so setters can be
    /// chained.
    /// </summary>
    public AutoCompleteLookup List(string? list)
    {
        Properties.String(Names.List, list);

        return this;
    }

    public AutoCompleteLookup() : base(Names.AutoCompleteLookup)
    {
    }

    public AutoCompleteLookup(PropertyCollection properties) : base(properties)
    {
    }

    private static class Names
    {
        public const string List = nameof(List);
        public const string AutoCompleteLookup = nameof(AutoCompleteLookup);
    }
}
