/*
 * Gives the items-field form of the auto-complete lookup the same nullable List setting as
 * AutoCompleteLookup.
 */
namespace alnevan.galnelio.hub.definition.visual;

using System.ComponentModel;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

[Bindable(true)]
public class AutoCompleteLookupItemsField : ItemsField<AutoCompleteLookupItemsField>
{
    [Bindable(true)]
    [LookupListEditor]
    public string? List()
    {
        return Properties.String(Names.List);
    }

    public AutoCompleteLookupItemsField List(string? list)
    {
        Properties.String(Names.List, list);

        return this;
    }

    /// <summary>
    /// Uses the same AutoCompleteLookup name as the field form. Unlike that class, it defines no
    /// Type override and inherits whatever ItemsField supplies.
    /// </summary>
    public AutoCompleteLookupItemsField() : base(Names.AutoCompleteLookup)
    {
    }

    public AutoCompleteLookupItemsField(PropertyCollection properties) : base(properties)
    {
    }

    private static class Names
    {
        public const string AutoCompleteLookup = nameof(AutoCompleteLookup);
        public const string List = nameof(List);
    }
}
