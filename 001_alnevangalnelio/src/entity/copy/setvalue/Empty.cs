/*
 * A set-value kind named "Empty" with only the inherited path; SetValues rebuilds a stored "Empty"
 * child as this type.
 */
using alnevan.galnelio.property;
using System.ComponentModel;

namespace alnevan.galnelio.entity.copy.setvalue
{
    [Bindable(true)]
    public class Empty : SetValue
    {
        private static class Names
        {
            public const string Empty = "Empty";
        }

        public Empty() : base(Names.Empty)
		{
		}
        public Empty(PropertyCollection properties) : base(properties)
        {
        }
    }
}
