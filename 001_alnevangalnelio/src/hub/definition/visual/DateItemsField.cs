/*
 * Defines the items-field form of a date input with no settings of its own; it only passes the
 * "Date" type name or an existing property collection to ItemsField.
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.visual
{
    [Bindable(true)]
    public class DateItemsField : ItemsField<DateItemsField>
    {
        public DateItemsField() : base("Date") { }
        public DateItemsField(PropertyCollection properties) : base(properties) { }

        private static class Names
        {
            public const string Date = "Date";
        }
    }
}
