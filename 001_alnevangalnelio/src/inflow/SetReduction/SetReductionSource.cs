/*
 * Source reference inside a set reduction, storing only a Name in a property collection named
 * Source. Name() reads the value, and Name(string) sets it and returns the instance for chaining.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.inflow.SetReduction
{
    public class SetReductionSource : Propertied
    {
        public string Name()
        {
            return Properties.String(Names.Name);
        }

        public SetReductionSource Name(string name)
        {
            Properties.String(Names.Name, name);

            return this;
        }

        public SetReductionSource() : base(Names.Source)
        {
        }

        public SetReductionSource(PropertyCollection properties) : base(properties)
        {
        }

        private static class Names
        {
            public const string Source = "Source";

            public const string Name = "Name";
        }
    }
}
