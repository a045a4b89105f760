/*
 * Holds a check-box layout mode in a property collection, defaulting to CheckoutLayoutMode.Default
 * when no mode is stored.
 */
namespace alnevan.galnelio.hub.definition.visual;

using System.ComponentModel;
using alnevan.galnelio.property;

[Bindable(true)]
public class CheckBoxLayout : Propertied
{
    private static class Names
    {
        /// <summary>
        /// The name is Layout rather than the class name, which matches the key CheckBox uses for
        /// this sub-collection.
        /// </summary>
        public const string CheckBoxLayout = "Layout";
        public const string Mode = nameof(Mode);
    }

    [Bindable(true)]
    public CheckoutLayoutMode Mode()
    {
        return Properties.EnumOrDefault(Names.Mode, CheckoutLayoutMode.Default);
    }

    public CheckBoxLayout Mode(CheckoutLayoutMode type)
    {
        Properties.Enum(Names.Mode, type);

        return this;
    }

    public CheckBoxLayout() : base(CheckBoxLayout.Names.CheckBoxLayout)
    {
    }

    public CheckBoxLayout(PropertyCollection properties) : base(properties)
    {
    }
}
