/*
 * Holds scenarios under the default collection name "Scenarios", and Scenario.Create rebuilds each
 * item from its own property collection.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.host.automation
{
    public class ScenarioCollection : PropertiedCollection<Scenario>
    {
        public static class Names
        {
            public const string Scenarios = "Scenarios";
        }

        public ScenarioCollection() : this(Names.Scenarios)
        {
        }

        public ScenarioCollection(string collectionName) : base(collectionName, Scenario.Create)
        {
        }

        public ScenarioCollection(PropertyCollection properties) : base(properties, Scenario.Create)
        {
        }
    }
}
