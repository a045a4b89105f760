/*
 * An abstract base for header fields in a row grouping, storing the grouping's target field path
 * under the key "Field"; the setter returns the instance for chaining.
 */
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.visual
{
    [Bindable(true)]
    public abstract class ItemsGroupingField : Propertied
    {
        [Bindable(true)]
        [PathEditor]
        public string Field()
        {
            return Properties.String(Names.Field);
        }

        public ItemsGroupingField Field(string field)
        {
            Properties.String(Names.Field, field);

            return this;
        }

        public ItemsGroupingField(string name)
            : base(name)
        { 
        }

        public ItemsGroupingField(PropertyCollection properties)
            : base(properties)
        { 
        }

        static class Names
        {
            public const string Field = "Field";
        }
    }
}
