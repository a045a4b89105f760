/*
 * A set-value kind named "Custom" that stores a Name string. SetValues rebuilds a stored "Custom"
 * child as this type, and the Name setter returns the object for chaining.
 */
using alnevan.galnelio.property;
using System.ComponentModel;

namespace alnevan.galnelio.entity.copy.setvalue
{
    [Bindable(true)]
    public class Custom : SetValue
    {
        private static class Names
        {
            public const string Custom = "Custom";
            public const string Name = "Name";
        }
        [Bindable(true)]
        public string Name()
        {
            return Properties.String(Names.Name);
        }
        public Custom Name(string name)
        {
            Properties.String(Names.Name, name);
            return this;
        }

        public Custom() : base(Names.Custom)
		{
		}
        public Custom(PropertyCollection properties) : base(properties)
        {
        }
    }
}
