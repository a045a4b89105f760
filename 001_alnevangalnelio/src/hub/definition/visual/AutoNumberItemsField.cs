/*
 * Gives the items-field variant of AutoNumber the same AutoNumberType setting, defaulting to Auto.
 * New instances are created under the AutoNumber name.
 */
namespace alnevan.galnelio.hub.definition.visual;

using System.ComponentModel;
using alnevan.galnelio.autonumber;
using alnevan.galnelio.property;

[Bindable(true)]
public class AutoNumberItemsField : ItemsField<AutoNumberItemsField>
{
    [Bindable(true)]
    public AutoNumberType AutoNumberType()
    {
        // Fully qualified because the method AutoNumberType hides the enum's simple name inside
        // this class.
        return Properties.EnumOrDefault(Names.AutoNumberType, alnevan.galnelio.autonumber.AutoNumberType.Auto);
    }

    /// <summary>
    /// Stores the chosen type and returns this field for chaining.
    /// </summary>
    public AutoNumberItemsField AutoNumberType(AutoNumberType autoNumberType)
    {
        Properties.Enum(Names.AutoNumberType, autoNumberType);

        return this;
    }

    public AutoNumberItemsField() : base(Names.AutoNumber)
    {
    }

    public AutoNumberItemsField(PropertyCollection properties) : base(properties)
    {
    }

    private static class Names
    {
        public const string AutoNumber = nameof(AutoNumber);
        public const string AutoNumberType = nameof(AutoNumberType);
    }
}
