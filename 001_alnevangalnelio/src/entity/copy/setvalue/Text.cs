/*
 * A set-value kind named "Text" that writes a fixed Value to a Path. SetValues rebuilds a stored
 * "Text" child as this type, and both setters return the Text for chaining.
 */
using alnevan.galnelio.property;
using System.ComponentModel;

namespace alnevan.galnelio.entity.copy.setvalue
{
    [Bindable(true)]
    public class Text : SetValue
    {
        private static class Names
        {
            public const string Text = "Text";
            public const string Value = "Value";
        }

        public Text Path(string path)
        {
            // Writes the base "Path" key so the inherited Path() getter returns it.
            Properties.String(SetValue.Names.Path, path);
            return this;
        }
        [Bindable(true)]
        public string Value()
        {
            return Properties.String(Names.Value);
        }
        public Text Value(string value)
        {
            Properties.String(Names.Value, value);
            return this;
        }

        public Text() : base(Names.Text)
		{
		}
        public Text(PropertyCollection properties) : base(properties)
        {
        }
    }
}
