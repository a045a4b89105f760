/*
 * Stores an optional AvailableIn enum value in Properties, with a missing or empty entry read back
 * as null.
 */
using System.ComponentModel;
using alnevan.galnelio.property;


namespace alnevan.galnelio.hub.definition
{
    [Bindable(true)]
    public class StartPartition : Propertied
    {
        [Bindable(true)]
        public StartPartitionAvailableIn? AvailableIn()
        {
            // An absent or empty stored string returns null before any enum conversion, so a value
            // cleared with a null string reads back as null.
            if (string.IsNullOrEmpty(Properties.String(Names.AvailableIn)) == true)
                return null;

            return Properties.EnumOrNull<StartPartitionAvailableIn>(Names.AvailableIn);
        }

        public StartPartition AvailableIn(StartPartitionAvailableIn? availableIn)
        {
            // Null is written as a null string, which the getter's IsNullOrEmpty check turns back
            // into null; any other value is stored through Enum.
            if (availableIn == null)
                Properties.String(Names.AvailableIn, null);
            else
                Properties.Enum(Names.AvailableIn, availableIn.Value);

            return this;
        }

        public StartPartition()
            : base(Names.AvailableIn)
        {
        }

        public StartPartition(PropertyCollection properties)
            : base(properties)
        {
        }

        private class Names
        {
            public const string Partition = "Partition";
            public const string AvailableIn = "AvailableIn";
        }
    }
}
