/*
 * Defines a bindable query field for choosing companies. Its settings are a selection mode, a
 * contact path and three flags: AlnevanCompany, ExternalOnly and DisplayVendorNumber. Each is
 * stored under its own key and has a chainable setter that returns this instance.
 */
namespace alnevan.galnelio.hub.definition.visual;

using System.ComponentModel;
using alnevan.galnelio.app.parts;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

[Bindable(true)]
public class CompanySelect : QueryField<CompanySelect>, IAppPartReference
{
    public override string Type => Names.CompanySelect;

    [Bindable(true)]
    public SelectionMode SelectionMode()
    {
        // Fully qualified because the method SelectionMode hides the enum's simple name. Default
        // is used when nothing is stored.
        return Properties.EnumOrDefault(Names.SelectionMode, alnevan.galnelio.hub.definition.visual.SelectionMode.Default);
    }

    public CompanySelect SelectionMode(SelectionMode selectionMode)
    {
        Properties.Enum(Names.SelectionMode, selectionMode);

        return this;
    }

    /// <summary>
    /// The PathEditor attribute receives a fixed entity definition name and a null type.
    /// </summary>
    [Bindable(true)]
    [PathEditor("alnevan_PeopleManager.alnevan_Contact", (System.Type?)null)]
    public string? ContactPath()
    {
        return Properties.String(Names.ContactPath);
    }

    public CompanySelect ContactPath(string? path)
    {
        Properties.String(Names.ContactPath, path);

        return this;
    }

    [Bindable(true)]
    public bool AlnevanCompany()
    {
        // GetValueOrDefault turns a null result into false, so the getter never fails on a missing
        // entry.
        return Properties.BoolOrDefault(Names.AlnevanCompany, defaultValue: false).GetValueOrDefault();
    }

    public CompanySelect AlnevanCompany(bool alnevanCompany)
    {
        Properties.Bool(Names.AlnevanCompany, alnevanCompany);

        return this;
    }

    [Bindable(true)]
    public bool ExternalOnly()
    {
        return Properties.BoolOrDefault(Names.ExternalOnly, defaultValue: false).GetValueOrDefault();
    }

    public CompanySelect ExternalOnly(bool value)
    {
        Properties.Bool(Names.ExternalOnly, value);

        return this;
    }

    [Bindable(true)]
    public bool DisplayVendorNumber()
    {
        // Uses a literal key instead of a Names constant. If this literal is renamed without the
        // setter's, reads and writes will use two different keys.
        return Properties.BoolOrDefault("DisplayVendorNumber", defaultValue: false).GetValueOrDefault();
    }

    public CompanySelect DisplayVendorNumber(bool value)
    {
        Properties.Bool("DisplayVendorNumber", value);

        return this;
    }

    public CompanySelect() : base(Names.CompanySelect)
    {
    }

    public CompanySelect(PropertyCollection properties) : base(properties)
    {
    }

    private static class Names
    {
        public const string CompanySelect = nameof(CompanySelect);
        public const string SelectionMode = nameof(SelectionMode);
        public const string ContactPath = nameof(ContactPath);
        public const string AlnevanCompany = nameof(AlnevanCompany);
        public const string ExternalOnly = nameof(ExternalOnly);
    }
}
