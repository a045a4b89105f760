/*
 * Holds the internal part of a recurrence: a nullable "Type" with a setter that returns this. A
 * new instance is named from Names.Internal, the loading constructor wraps existing properties,
 * and Recurrence builds one from its stored "Internal" child.
 */
using System;
using alnevan.galnelio.property;

namespace alnevan.galnelio.app.supplement
{
    public class RecurrenceInternal : Propertied
    {
        internal class Names
        {
            public const String Internal = "_internal";
        }

        public RecurrenceInternalType? Type()
        {
            return Properties.EnumOrNull<RecurrenceInternalType>("Type");
        }
        public RecurrenceInternal Type(RecurrenceInternalType? type)
        {
            Properties.Enum("Type", type);
            return this;
        }

        public RecurrenceInternal() : base(Names.Internal) { }
        public RecurrenceInternal(PropertyCollection properties) : base(properties) { }
    }
}
