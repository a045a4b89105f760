/*
 * Holds a list of control behaviors and passes its createBehavior factory to the
 * PropertiedCollection base, which turns property collections into behaviors.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.ui.behavior
{
    /// <summary>
    /// represents a list of control behaviors
    /// </summary>
    public class BehaviorCollection : PropertiedCollection<Behavior>
    {
        public BehaviorCollection(string name)
            : base(name, createBehavior)
        {
        }

        public BehaviorCollection(PropertyCollection properties)
            : base(properties, createBehavior)
        {
        }

        /// <summary>
        /// Picks the behavior by property name: "Set" gives a SetBehavior, "Clear" a ClearBehavior,
        /// and any other name, such as "Hide", gives null.
        /// </summary>
        private static Behavior createBehavior(PropertyCollection properties)
        {
            switch (properties.PropertyName)
            {
                case "Set":
                    return new SetBehavior(properties);
                case "Clear":
                    return new ClearBehavior(properties);
                default:
                    return null;
            }
        }

        private static class Names
        {
            public static string Behaviors = "Behaviors";
        }
    }

}
