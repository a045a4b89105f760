/*
 * Set behavior, made either with the fixed name Set or from a property collection, such as one
 * BehaviorCollection matched to the name Set.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.ui.behavior
{
    /// <summary>
    /// represents a Set behavior
    /// </summary>
    public class SetBehavior : Behavior
    {

        public SetBehavior()
            : base(Names.Set)
        {
        }

        public SetBehavior(PropertyCollection properties)
            : base(properties)
        {
        }



        private static class Names
        {
            public const string Set = "Set";
        }
    }

}
