/*
 * Clear behavior, made either with the fixed name Clear or from a property collection, such as one
 * BehaviorCollection matched to the name Clear.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.ui.behavior
{
    /// <summary>
    /// represents a clear behavior
    /// </summary>
    public class ClearBehavior : Behavior
    {
        public ClearBehavior()
            : base(Names.Clear)
        {
        }

        public ClearBehavior(PropertyCollection properties)
            : base(properties)
        {
        }
        
        private static class Names
        {
            public const string Clear = "Clear";
        }
    }
}
