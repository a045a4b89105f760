/*
 * A radio button definition and a RadioButtons container field. A RadioButton stores a Kind enum
 * and a string Value in its properties. RadioButtons has no members of its own; its IsCollection
 * attribute links it to RadioButton as its element type.
 */
using System.ComponentModel;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.visual
{
    [Bindable(true)]
    public class RadioButton : Field<RadioButton>
    {
        #region Properties

        [Bindable(true)]
        public RadioButtonKind Kind()
        {
            // Returns RadioButtonKind.Default when no kind is stored.
            return Properties.EnumOrDefault("Kind", RadioButtonKind.Default);
        }

        public RadioButton Kind(RadioButtonKind value)
        {
            // The same Default value is passed on write as on read, so the getter and setter agree
            // on what an unset kind means.
            Properties.Enum("Kind", value, RadioButtonKind.Default);

            return this;
        }

        [Bindable(true)]
        public string Value()
        {
            return Properties.String("Value");
        }

        public RadioButton Value(string value)
        {
            // Value is the string this button stands for among the choices.
            Properties.String("Value", value);

            return this;
        }

        #endregion Properties

        #region Object Model

        public RadioButton() : base("RadioButton") { }

        public RadioButton(PropertyCollection properties) : base(properties) { }

        public override string Type { get { return "RadioButton"; } }

        #endregion Object Model
    }

    /// <summary>
    /// The attribute declares RadioButton as the element type for this field. The class itself
    /// holds no list.
    /// </summary>
    [Bindable(true)]
    [IsCollection(typeof(RadioButton))]
    public class RadioButtons : Field<RadioButtons>
    {
        private static class Names
        {
            public const string RadioButtons = "RadioButtons";
        }

        #region Object Model

        public RadioButtons() : base(Names.RadioButtons) { }

        public RadioButtons(PropertyCollection properties) : base(properties) { }

        public override string Type => Names.RadioButtons;

        #endregion Object Model
    }
}
