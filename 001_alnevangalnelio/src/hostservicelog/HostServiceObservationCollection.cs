/*
 * Holds HostServiceObservation entries in a property node named Observations, with a factory that
 * wraps each stored node as a HostServiceObservation. HostServiceLogController serializes a whole
 * collection for its Update command.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hostservicelog
{
    public class HostServiceObservationCollection : PropertiedCollection<HostServiceObservation>
    {
        private static class Names
        {
            public static string Observations = "Observations";
        }

        public HostServiceObservationCollection() : base(Names.Observations, createObservation)
        {
        }

        public HostServiceObservationCollection(PropertyCollection properties) : base(properties, createObservation)
        {
        }

        private static HostServiceObservation createObservation(PropertyCollection properties)
        {
            return new HostServiceObservation(properties);
        }
    }
}
