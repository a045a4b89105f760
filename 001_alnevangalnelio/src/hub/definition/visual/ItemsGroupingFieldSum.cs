/*
 * The sum header field of a grouping, whose parameterless constructor names its collection "Sum",
 * the same name ItemsGroupingFieldCollection uses to recreate it.
 */
using alnevan.galnelio.property;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.visual
{
    [Bindable(true)]
    public class ItemsGroupingFieldSum : ItemsGroupingField
    {
        public ItemsGroupingFieldSum()
            : base(Names.Sum)
        {
        }

        public ItemsGroupingFieldSum(PropertyCollection properties)
            : base(properties)
        {
        }

        internal static class Names
        {
            public const string Sum = "Sum";
        }
    }
}
