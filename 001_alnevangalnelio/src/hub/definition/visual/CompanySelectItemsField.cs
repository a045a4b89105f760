/*
 * Gives the items-field variant of CompanySelect only its ContactPath setting, with the same
 * path-editor arguments. New instances are created under the CompanySelect name.
 */
namespace alnevan.galnelio.hub.definition.visual;

using System.ComponentModel;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

[Bindable(true)]
public class CompanySelectItemsField : ItemsField<CompanySelectItemsField>
{
    [Bindable(true)]
    [PathEditor("alnevan_PeopleManager.alnevan_Contact", (System.Type?)null)]
    public string? ContactPath()
    {
        return Properties.String(Names.ContactPath);
    }

    /// <summary>
    /// Null is written through as given, and the instance is returned for chaining.
    /// </summary>
    public CompanySelectItemsField ContactPath(string? path)
    {
        Properties.String(Names.ContactPath, path);

        return this;
    }

    public CompanySelectItemsField() : base(Names.CompanySelect)
    {
    }

    public CompanySelectItemsField(PropertyCollection properties) : base(properties)
    {
    }

    private static class Names
    {
        public const string CompanySelect = nameof(CompanySelect);
        public const string ContactPath = nameof(ContactPath);
    }
}
