/*
 * A set-value kind named "Default" with only the inherited path; SetValues rebuilds a stored
 * "Default" child as this type.
 */
using alnevan.galnelio.property;
using System.ComponentModel;

namespace alnevan.galnelio.entity.copy.setvalue
{
    [Bindable(true)]
    public class Default : SetValue
    {
        private static class Names
        {
            public const string Default = "Default";
        }

        public Default() : base(Names.Default)
		{
		}
        public Default(PropertyCollection properties) : base(properties)
        {
        }
    }
}
